// Stand-in for the Android bridge plug-in: analytics events are logged; no full-screen ad is ever ready.
using UnityEngine;

public static class AndroidUnityInteract
{
    public static void OnFlurry(FlurryMgr.FlurryType type, int value)
    {
        Debug.Log("OnFlurry " + type + " " + value);
    }

    public static bool isFullScreenSmallReady()
    {
        return false;
    }

    public static void showFullScreenSmall()
    {
    }

    public static bool isFullScreenSmallShowing()
    {
        return false;
    }

    public static void hideFullScreenSmall()
    {
    }
}
