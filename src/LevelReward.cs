/// <summary>The experience bonus for finishing a match in the top three.</summary>
public static class LevelReward
{
    private static readonly int[] TopRankRewardEXP = { 30, 20, 10 };

    public static int getTopRankRewardEXP(int rank)
    {
        return TopRankRewardEXP[rank - 1];
    }
}
