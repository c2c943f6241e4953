/// <summary>
/// Pays a watched reward video (GlobalManager.VideoAdCompleted) when Msg_VideoCompleted comes for
/// its screen (value1 is the screen type), then calls back its screen.
/// </summary>
public class RewardVideoCompleted : MessageHandler
{
    public delegate void CallBack();

    public RewardVideo.ScreenType screenType;

    private CallBack mCallBack;

    public void SetCallBack(CallBack callBack)
    {
        mCallBack = callBack;
    }

    public override bool handle(Message message)
    {
        if (message.what == Message.Msg_VideoCompleted && message.value1 == (int)screenType)
        {
            GlobalManager.VideoAdCompleted();
            mCallBack();
            return true;
        }
        return false;
    }
}
