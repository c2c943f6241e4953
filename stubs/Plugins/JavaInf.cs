// Stand-in for the Java-side ad plug-in: it always has a video ready and plays each one asked for
// at once to its end. Like the phone's plug-in it calls back into the game by a message to the game
// object named to it: OnVideoReady when it starts, OnVideoCompleted for each video watched.
using UnityEngine;

public static class JavaInf
{
    static string sReceiver;

    public static void InitVideoAd(string receiver)
    {
        sReceiver = receiver;
        Callback("OnVideoReady", "VIDEO_AD_1");
    }

    public static void ShowVideoAd(object[] args)
    {
        Debug.Log("ShowVideoAd " + string.Join(" ", args));
        Callback("OnVideoCompleted", args[0]);
    }

    static void Callback(string method, object arg)
    {
        GameObject receiver = sReceiver == null ? null : GameObject.Find(sReceiver);
        if (receiver != null)
        {
            receiver.SendMessage(method, arg);
        }
    }
}
