using UnityEngine;

/// <summary>
/// Receives the ad plug-in's callbacks, which it sends by name to this component's object as Unity
/// plug-ins do, and passes them on: a video ready as Msg_VideoReady, a video watched as
/// Msg_VideoCompleted for the main screen, the one screen whose video pays.
/// </summary>
public class VideoAdReceiver : MonoBehaviour
{
    /// <summary>Whether the plug-in has told of a video ready, for the screens made after it did.</summary>
    public static bool videoReady;

    void Awake()
    {
        JavaInf.InitVideoAd(name);
    }

    void OnVideoReady(string ad)
    {
        videoReady = true;
        Send(Message.Msg_VideoReady);
    }

    void OnVideoCompleted(string ad)
    {
        Send(Message.Msg_VideoCompleted);
    }

    static void Send(int what)
    {
        Message message = new Message();
        message.what = what;
        message.value1 = (int)RewardVideo.ScreenType.Main;
        MessageControllCentercs.getInstance().sendMessage(message);
    }
}
