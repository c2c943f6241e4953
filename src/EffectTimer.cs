/*
 * Frame-driven timers for effects: EffectTimer shows one object on begin and hides it after a
 * fixed duration, WheelEffectTimer does the same for four wheel objects after pushing them apart,
 * and DiscreteEffectTimer signals at a fixed interval. None of them tick on their own; the owner
 * must call update or check with the frame's delta time.
 */
using UnityEngine;

public class EffectTimer
{
    private float mTime;
    private float mTimer;
    private GameObject mEffect;

    public EffectTimer(float time, GameObject effect)
    {
        mTime = time;
        mEffect = effect;
    }
    public void begin(Vector3 positon)
    {
        mTimer = 0;
        if (mEffect != null)
        {
            mEffect.SetActiveRecursively(true);
            mEffect.transform.position = positon;
        }
    }

    public void begin()
    {
        mTimer = 0;
        if (mEffect != null)
        {
            mEffect.SetActiveRecursively(true);
        }
    }

    public void update(float deltaTime)
    {
        mTimer += deltaTime;
        if (mTimer >= mTime)
        {
            // Pinning elapsed time just past the limit stops it growing, and the active check
            // hides the object only once. With time 0.2 and 0.016-second frames, the 13th update
            // reaches 0.208 and hides it.
            mTimer = mTime + 0.1f;
            if (mEffect != null && mEffect.active)
            {
                mEffect.active = false;
                mEffect.SetActiveRecursively(false);
            }
        }
    }
}

public class DiscreteEffectTimer
{
    private float mTime;
    private float mTimer;
    public DiscreteEffectTimer(float time)
    {
        mTime = time;
    }
    public bool check(float deltaTime)
    {
        mTimer += deltaTime;
        if (mTimer >= mTime)
        {
            // Resets to zero on firing and drops any overshoot, so with 0.2 the check returns true
            // roughly every 0.2 seconds.
            mTimer = 0;
            return true;
        }
        return false;
    }
}


public class WheelEffectTimer
{
    private float mTime;
    private float mTimer;
    private GameObject mFREffect;
    private GameObject mFLEffect;
    private GameObject mRREffect;
    private GameObject mRLEffect;

    public WheelEffectTimer(float time, GameObject rr, GameObject rl, GameObject fr, GameObject fl)
    {
        mTime = time;
        mFREffect = fr;
        mFLEffect = fl;
        mRREffect = rr;
        mRLEffect = rl;
    }

    public void Close()
    {
        GameObject.Destroy(mFREffect);
        GameObject.Destroy(mFLEffect);
        GameObject.Destroy(mRREffect);
        GameObject.Destroy(mRLEffect);
    }

    void setWheel(GameObject wheel, Vector3 circle, Vector3 positon)
    {
        wheel.SetActiveRecursively(true);
        wheel.transform.position = positon;
        // Pushes each wheel outward from the blast centre with a force of 10000, which needs a
        // Rigidbody on the wheel prefab.
        wheel.rigidbody.AddForce((positon - circle).normalized * 10000);
    }

    void setWheelInVisible(GameObject wheel)
    {
        wheel.SetActiveRecursively(false);
    }

    public void begin(Vector3 circle, Vector3 rrPositon, Vector3 rlPositon, Vector3 frPositon, Vector3 flPositon)
    {
        mTimer = 0;

        setWheel(mFREffect, circle, frPositon);
        setWheel(mFLEffect, circle, flPositon);
        setWheel(mRREffect, circle, rrPositon);
        setWheel(mRLEffect, circle, rlPositon);
    }

    public void update(float deltaTime)
    {
        mTimer += deltaTime;
        if (mTimer >= mTime)
        {
            mTimer = mTime + 0.1f;
            // Only the front-right wheel's state is checked, standing in for all four since they
            // are shown and hidden together.
            if (mFREffect.active)
            {
                setWheelInVisible(mFREffect);
                setWheelInVisible(mFLEffect);
                setWheelInVisible(mRREffect);
                setWheelInVisible(mRLEffect);
            }
        }
    }
}
