// Stand-in for NGUI 3's RealTime: time and frame time that go on when the game's time scale is zero.
using UnityEngine;

public static class RealTime
{
    static int mFrame;
    static float mTime;
    static float mDelta;

    /// <summary>
    /// Unscaled seconds of the current frame, from the real clock at the last frame it was asked
    /// in (spread evenly over the frames in between).
    /// </summary>
    public static float deltaTime
    {
        get
        {
            int frame = Time.frameCount;
            float now = Time.realtimeSinceStartup;
            if (frame < mFrame || now < mTime)
            {
                // The clock was started again.
                mFrame = 0;
                mTime = 0f;
                mDelta = 0f;
            }
            if (frame > mFrame)
            {
                mDelta = (now - mTime) / (frame - mFrame);
                mFrame = frame;
                mTime = now;
            }
            return mDelta;
        }
    }
}
