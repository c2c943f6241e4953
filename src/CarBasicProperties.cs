/*
 * Holds a car's adjustable limits (life, speed, attack, armor, gear) and a two-phase nitro timer.
 * The owner must call update every frame, because the timer only advances there. beginN2O starts
 * both phases, reset ends them, and the two query methods report each phase.
 */
using UnityEngine;

// 车基本属性
public class CarBasicProperties
{
    // 变速齿轮数据，减速器被去掉
    public static readonly float[] Gears = { 3.4f, 3.15f, 2.95f, 2.75f, 2.6f, 2.44f, 2.31f, 2.2f, 2.10f, 2.0f, 1.92f, 1.84f, 1.76f };

    public const string CarTag = "Car";
    public const string WeaponTag = "Weapon";
    public const string CarBodyColliderName = "Collider";
    public const float BaseAttack = 8f;

    private int mMaxLife = DocumentData.BaseLife;
    private float mMaxSpeed = DocumentData.BaseSpeed;
    private float mMaxAttack = DocumentData.BaseAttack;
    private float mArmor = 1f;
    private int mGear = 0;
    private N2O mN2O;

    public CarBasicProperties()
    {
        // The boost flag clears 0.1 s after begin. The duration flag clears at 3 s.
        mN2O = new N2O(DocumentData.Weapon_N2O_Duration, DocumentData.Weapon_N2O_EffectDuration);
    }

    public void reset()
    {
        mN2O.end();
    }

    // 生命
    public int maxLife
    {
        get { return mMaxLife; }
        set { mMaxLife = value; }
    }

    public float maxAttack
    {
        get { return mMaxAttack; }
        set { mMaxAttack = value; }
    }

    // 最大速度
    public float maxSpeed
    {
        get { return mMaxSpeed; }
        set { mMaxSpeed = value; }
    }

    public int maxGear
    {
        get { return mGear; }
        set { mGear = value; }
    }

    // 装甲
    public float armor
    {
        get { return mArmor; }
        set { mArmor = value; }
    }

    public void beginN2O()
    {
        mN2O.begin();
    }

    public bool isN2O()
    {
        // True only from begin until the first update that reaches mTime, and false again after
        // end.
        return !mN2O.finish();
    }

    public bool isInNo2Duration()
    {
        return mN2O.inDuration();
    }

    public void update(float deltaTime)
    {
        mN2O.update(deltaTime);
    }
}

public class N2O
{
    private float mTime;
    private float mTimer;
    private bool mFinish = true;
    /// <summary>
    /// Starts true, so before any begin, update still counts up from zero and clears it at the
    /// effect time.
    /// </summary>
    private bool mDuration = true;
    private float mEffectDuration;

    public N2O(float time, float effectDuration)
    {
        mTime = time;
        mEffectDuration = effectDuration;
    }

    public void begin()
    {
        mTimer = 0;
        mFinish = false;
        mDuration = true;
    }

    /// <summary>
    /// Makes update a no-op until the next begin.
    /// </summary>
    public void end()
    {
        mFinish = true;
        mDuration = false;
    }

    public bool finish()
    {
        return mFinish;
    }

    public bool inDuration()
    {
        return mDuration;
    }

    public void update(float deltaTime)
    {
        if (!mDuration)
        {
            return;
        }
        mTimer += deltaTime;
        if (mTimer >= mTime)
        {
            mFinish = true;
            // The effect time is checked only once the boost time has passed. If it is shorter,
            // both phases end on the same tick.
            if (mTimer >= mEffectDuration)
            {
                // Clamping keeps the timer at the effect time while update is skipped.
                mTimer = mEffectDuration;
                mDuration = false;
            }
        }
    }
}
