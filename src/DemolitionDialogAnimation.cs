/*
 * Plays an opening animation for a dialog each time it is enabled. The background widget first
 * stretches horizontally from the From anchors to its laid-out anchors, then vertically. After
 * that, each layer's widgets fade in one after another. The laid-out offsets are read in Awake, so
 * the public From values only set where the stretch begins.
 */
using UnityEngine;

public class DemolitionDialogAnimation : MonoBehaviour
{
    public UIWidget BG;
    public float bgShowTime = 1f;
    public GameObject[] layers;
    public float timeSeg;
    public int BGRightFrom = -331;
    public int BGLeftFrom = 331;
    public int BGBottomFrom = 234;
    public int BGTopFrom = -264;
    private int BGRightTo = -331;
    private int BGLeftTo = 331;
    private int BGBottomTo = 234;
    private int BGTopTo = -264;

    private ExTweenAnchor mExTweenAnchorWidth;
    private ExTweenAnchor mExTweenAnchorHeight;


    private void Awake()
    {
        BGRightTo = BG.rightAnchor.absolute;
        BGLeftTo = BG.leftAnchor.absolute;
        BGBottomTo = BG.bottomAnchor.absolute;
        BGTopTo = BG.topAnchor.absolute;
    }


    void OnEnable()
    {
        Begin();
    }

    public void Begin()
    {
        if (mExTweenAnchorWidth == null)
        {
            mExTweenAnchorWidth = BG.gameObject.AddComponent<ExTweenAnchor>();
        }
        if (mExTweenAnchorHeight == null)
        {
            mExTweenAnchorHeight = BG.gameObject.AddComponent<ExTweenAnchor>();
        }
        // Each stretch stage takes half of bgShowTime, and the height stage is delayed by the
        // width stage's duration. With the default 1 s, they run from 0 to 0.5 s and from 0.5 to 1
        // s.
        float perBgShowTime = bgShowTime * 0.5f;
        float oriTimeSeg = perBgShowTime;
        mExTweenAnchorWidth.SetDelay(0);
        mExTweenAnchorWidth.SetDuration(perBgShowTime);
        // The width stage holds bottom and top at their From values. The height stage starts from
        // the right and left values the width stage reached, so the two stages join without a
        // jump.
        mExTweenAnchorWidth.Set(BGRightFrom, BGRightTo, BGLeftFrom, BGLeftTo, BGBottomFrom,
            BGBottomFrom, BGTopFrom, BGTopFrom);
        mExTweenAnchorWidth.Begin();
        mExTweenAnchorHeight.SetDelay(oriTimeSeg);
        mExTweenAnchorHeight.SetDuration(perBgShowTime);
        mExTweenAnchorHeight.Set(BGRightTo, BGRightTo, BGLeftTo, BGLeftTo, BGBottomFrom,
            BGBottomTo, BGTopFrom, BGTopTo);
        mExTweenAnchorHeight.Begin();
        //这个动画的时间偏移，有点不太顺，懒得改数字了
        float curTime = bgShowTime;
        foreach (GameObject layer in layers)
        {
            UIWidget[] widgets = layer.GetComponentsInChildren<UIWidget>();
            curTime += timeSeg;
            foreach (UIWidget w in widgets)
            {
                TweenAlpha alpha = MonoUtils.GetComponent<TweenAlpha>(w.gameObject, true);
                alpha.ResetToBeginning();
                NGUIUtils.SetWidgetAlpha(w, 0);
                alpha.from = 0f;
                alpha.to = 1f;
                alpha.duration = timeSeg;
                alpha.delay = curTime;
                alpha.ignoreTimeScale = true;
                alpha.PlayForward();
            }
        }
    }
    void Update()
    {
    }
}
