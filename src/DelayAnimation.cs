/*
 * Replays the object's TweenAlpha and TweenPosition from the start once a delay has passed.
 * SetDelay sets the wait, Begin resets the timer and arms it, and Update adds scaled frame time
 * until the tweens fire once.
 */
using UnityEngine;

public class DelayAnimation : MonoBehaviour
{
    private float mDelayTime;
    private float mTimer;
    /// <summary>
    /// Starts false and mDelayTime starts at 0, so the tweens also play on the first frame even if
    /// Begin is never called.
    /// </summary>
    private bool mFinish;
    private TweenAlpha mTweenAlpha;
    private TweenPosition mTweenPosition;

    #region Unity

    void Start()
    {
        mTweenAlpha = GetComponent<TweenAlpha>();
        mTweenPosition = GetComponent<TweenPosition>();
    }

    public void Begin()
    {
        mFinish = false;
        mTimer = 0f;
    }

    public void SetDelay(float delayTime)
    {
        mDelayTime = delayTime;
    }
    void Update()
    {
        if (mFinish)
        {
            return;
        }
        mTimer += Time.deltaTime;
        if (mTimer >= mDelayTime)
        {
            mTweenAlpha.ResetToBeginning();
            mTweenPosition.ResetToBeginning();
            mTweenAlpha.PlayForward();
            mTweenPosition.PlayForward();
            mFinish = true;
        }
    }
    #endregion
}
