// Stand-in for the Java-side ad plug-in: a video ad request is logged; no ad is ever ready or shown.
using UnityEngine;

public static class JavaInf
{
    public static void ShowVideoAd(object[] args)
    {
        Debug.Log("ShowVideoAd " + string.Join(" ", args));
    }
}
