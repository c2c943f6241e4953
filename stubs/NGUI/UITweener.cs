// Stand-in for NGUI 3's UITweener: moves a factor from 0 to 1 over duration seconds and lets the subclass apply it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    public bool ignoreTimeScale = true;

    bool mStarted = false;
    float mDelayLeft = 0f;
    float mDirection = 1f;
    float mFactor = 0f;

    /// <summary>
    /// Each frame while enabled: waits out the delay once after a start or reset, then moves the
    /// factor by the frame time over duration. Once stops at the end and disables the tween, Loop
    /// starts over, PingPong turns back.
    /// </summary>
    void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            return;
        }

        mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;

        if (style == Style.Loop)
        {
            mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 2f - mFactor;
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mDirection = -mDirection;
            }
        }

        if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>Plays toward to (forward) or toward from from where the factor is now.</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Puts the tween back at its starting end, to wait out its delay again when played.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = (mDirection < 0f) ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp01(factor), isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);
}
