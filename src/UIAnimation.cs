/*
 * Shows one sprite name at a time from a list of frames on a UISprite, moving on as time is added
 * through Update. Begin restarts the animation at the first frame. Without looping, the animation
 * stops on its last frame. SetEnable(false) freezes it on the rest frame.
 */
using UnityEngine;

/// <summary>
/// Plays sprite frames on a UISprite, one every frameTime seconds, once or looped. Disabled, it
/// shows its rest frame.
/// </summary>
public class UIAnimation
{
    private float mFrameTime;
    private UISprite mSprite;
    private string[] mFrames;
    private int mRestFrame;
    private bool mLoop;
    private bool mEnabled;
    private int mIndex;
    private float mTimer;

    public UIAnimation(float frameTime, UISprite sprite, string[] frames, int restFrame)
    {
        mFrameTime = frameTime;
        mSprite = sprite;
        mFrames = frames;
        mRestFrame = restFrame;
    }

    public void SetLoop(bool loop)
    {
        mLoop = loop;
    }

    public void Begin()
    {
        mEnabled = true;
        mIndex = 0;
        mTimer = 0;
        mSprite.spriteName = mFrames[0];
    }

    public void SetEnable(bool enable)
    {
        mEnabled = enable;
        if (!enable)
        {
            mSprite.spriteName = mFrames[mRestFrame];
        }
    }

    public void Update(float deltaTime)
    {
        if (!mEnabled)
        {
            return;
        }
        mTimer += deltaTime;
        // A long deltaTime can skip several frames in one call. For example, with frameTime 0.1
        // and deltaTime 0.25, the loop moves on two frames and keeps 0.05 for the next call.
        while (mTimer >= mFrameTime)
        {
            mTimer -= mFrameTime;
            mIndex++;
            if (mIndex >= mFrames.Length)
            {
                if (!mLoop)
                {
                    mEnabled = false;
                    return;
                }
                mIndex = 0;
            }
            mSprite.spriteName = mFrames[mIndex];
        }
    }
}
