/// <summary>Calls back its screen when the ad plug-in has a video ready (Msg_VideoReady).</summary>
public class VideoReadyHandler : MessageHandler
{
    private RewardVideoCompleted.CallBack mCallBack;

    public VideoReadyHandler(RewardVideoCompleted.CallBack callBack)
    {
        mCallBack = callBack;
    }

    public override bool handle(Message message)
    {
        if (message.what == Message.Msg_VideoReady)
        {
            mCallBack();
            return true;
        }
        return false;
    }
}
