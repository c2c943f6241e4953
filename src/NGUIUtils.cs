/*
 * Offers static screen helpers: screen size, a small-screen test, the ratio of the UI root's
 * active height to the screen height, and a way to set a widget's alpha.
 */
using UnityEngine;

public class NGUIUtils : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        PrintLog();
    }

    public void PrintLog()
    {
    }

    public static int getDeviceHeight()
    {
        return Screen.height;
    }

    public static int getDeviceWidth()
    {
        return Screen.width;
    }

    /// <summary>
    /// 这个方法是为了等比容器的伸缩的比例系数。
    /// </summary>
    public static float scaleX()
    {
        // Example: an active height of 640 on a 1280-pixel-high screen returns 0.5. A UIRoot must
        // exist in the scene.
        UIRoot root = FindObjectOfType(typeof(UIRoot)) as UIRoot;
        return (float) root.activeHeight / Screen.height;
    }

    public static bool isSmallScreenDevice()
    {
        // Either a width under 480 or a height under 800 counts as small.
        return Screen.width < 480 || Screen.height < 800;
    }

    void Update()
    {
    }

    public static void SetWidgetAlpha(UIWidget widget, float alpha)
    {
        // Color is a struct, so it is copied, changed and assigned back for the widget to receive
        // the new alpha.
        Color color = widget.color;
        color.a = alpha;
        widget.color = color;
    }
}
