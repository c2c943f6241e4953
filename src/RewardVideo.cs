public class RewardVideo
{
    public enum ScreenType
    {
        Main
    }

    // What a watched video pays: 1 gems, 2 coins (GlobalManager.VideoAdCompleted).
    public static int RewardType = 2;
}
