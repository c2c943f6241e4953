// Stand-in for NGUI 3's TweenAlpha: fades the UIWidget or UIPanel on its object from one alpha to another.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (mRect == null)
        {
            mRect = GetComponent<UIRect>();
        }
        mRect.alpha = Mathf.Lerp(from, to, factor);
    }
}
