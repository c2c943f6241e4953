/*
 * Drives a computer car. In a race it follows the arena's patrol loop. In the kingdom mode it makes
 * for the king's cup while the cup lies free, for the cup's carrier, or, carrying the cup, for its
 * destination. Otherwise it makes for the live car that attacked it, else the one GameCarFight picks,
 * chosen anew every TargetTime seconds or when that car is dead, and patrols when there is none.
 * A crash with the player's car costs each car the other's attack. After hitting a car or standing
 * stuck it drops its target, backs off for RetreatTime at full lock and drives on past the block
 * for as long. It holds still until the start countdown is over and while a guide runs.
 */
using UnityEngine;

public class AICarController : CarController
{
    private const float TargetTime = 3.0f;
    private const float RetreatTime = 1.0f;
    private const float StuckTime = 1.5f;
    private const float StuckVelocitySqr = 1.0f;
    private const float FullSteerAngle = 30.0f;

    private Transform mTransform;
    private GameCarFight mGameCarFight;
    private Vector3[] mPath;
    private int mPathIndex;
    private Transform mTarget;
    private float mTargetTimer;
    private float mRetreatTimer;
    private float mRetreatSteer;
    private float mStuckTimer;

    void Awake()
    {
        mTransform = transform;
        mGameCarFight = GetComponent<GameCarFight>();
        mPath = Scene.getScenePatrol(GlobalManager.getUnitySceneIndex(), 0);
        mPathIndex = NearestPathIndex();
    }

    /// <summary>After a respawn: no target, no backing off, on to the patrol point past the nearest.</summary>
    public void reset()
    {
        mTarget = null;
        mTargetTimer = 0.0f;
        mRetreatTimer = 0.0f;
        mStuckTimer = 0.0f;
        mPathIndex = (NearestPathIndex() + 1) % mPath.Length;
    }

    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput,
        out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        throttleInput = 0.0f;
        brakeInput = 0.0f;
        steerInput = 0.0f;
        handbrakeInput = 0.0f;
        clutchInput = 0.0f;
        startEngineInput = true;
        targetGear = drivetrain.gear;
        if (isStoped() || mGameCarFightData.life <= 0.0f || GlobalManager.GetGuideInGame() || !GameTime.IsGameBeginCountDownFinished())
        {
            handbrakeInput = 1.0f;
            return;
        }

        float deltaTime = Time.deltaTime;
        Vector3 destination = GetDestination(deltaTime);
        if (mRetreatTimer > 0.0f)
        {
            // First back off, the nose swinging away from the block, then pass it on that side.
            mRetreatTimer -= deltaTime;
            if (mRetreatTimer > RetreatTime)
            {
                brakeInput = 1.0f;
                steerInput = mRetreatSteer;
            }
            else
            {
                throttleInput = 1.0f;
                steerInput = -mRetreatSteer;
            }
            return;
        }

        if (rigidbody.velocity.sqrMagnitude < StuckVelocitySqr)
        {
            mStuckTimer += deltaTime;
            if (mStuckTimer > StuckTime)
            {
                Retreat(destination);
            }
        }
        else
        {
            mStuckTimer = 0.0f;
        }
        throttleInput = 1.0f;
        steerInput = GetSteer(destination);
    }

    void OnCollisionEnter(Collision collision)
    {
        GameObject other = MonoUtils.fetchRigidbodyObjectFromParent(collision.gameObject);
        GameCarFightData otherData = other == null ? null : other.GetComponent<GameCarFightData>();
        if (otherData != null)
        {
            // The player's car has no handler of its own, so both sides of its crash are dealt here.
            GameCarFightData data = GetComponent<GameCarFightData>();
            if (otherData.isPlayer() && otherData.life > 0.0f && data.life > 0.0f)
            {
                Weapon.hit(other, gameObject, Weapons.WeaponType.None, GameCarFightData.CarBody, otherData.mCarBasicProperties.maxAttack);
                Weapon.hit(gameObject, other, Weapons.WeaponType.None, GameCarFightData.CarBody, data.mCarBasicProperties.maxAttack);
            }
            Retreat(other.transform.position);
        }
    }

    private void Retreat(Vector3 destination)
    {
        mRetreatTimer = RetreatTime * 2;
        mRetreatSteer = GetSteer(destination) >= 0.0f ? 1.0f : -1.0f;
        mStuckTimer = 0.0f;
        mTarget = null;
        mGameCarFight.retreat();
    }

    private Vector3 GetDestination(float deltaTime)
    {
        int mode = GlobalManager.getModeIndex();
        if (mode == Mode.Mode_Race)
        {
            return GetPatrolPoint();
        }
        if (mode == Mode.Mode_Cup && KingCup.KingCupExits)
        {
            GameObject owner = KingCup.INSTANCE.getOwner();
            if (owner == gameObject)
            {
                return KingCup.INSTANCE.getKingCupInfo().mDestination;
            }
            return owner == null ? KingCup.INSTANCE.transform.position : owner.transform.position;
        }

        mTargetTimer -= deltaTime;
        if (mTarget == null || mTargetTimer <= 0.0f || mTarget.GetComponent<GameCarFightData>().life <= 0.0f)
        {
            Transform attacker = mGameCarFight.attacker;
            mTarget = attacker != null && attacker.GetComponent<GameCarFightData>().life > 0.0f ? attacker : mGameCarFight.findTarget();
            mTargetTimer = TargetTime;
        }
        if (mTarget == null || mTarget.GetComponent<GameCarFightData>().life <= 0.0f)
        {
            return GetPatrolPoint();
        }
        return mTarget.position;
    }

    private Vector3 GetPatrolPoint()
    {
        Vector3 position = mTransform.position;
        Vector3 point = mPath[mPathIndex];
        if (RalbeNix.DistanceSquare(point.x, point.z, position.x, position.z) < DocumentData.RaceModeNextPatrolDistanceSqr)
        {
            mPathIndex = (mPathIndex + 1) % mPath.Length;
            point = mPath[mPathIndex];
        }
        return point;
    }

    private int NearestPathIndex()
    {
        Vector3 position = mTransform.position;
        int nearest = 0;
        float minDistance = float.MaxValue;
        for (int i = 0; i != mPath.Length; i++)
        {
            float distance = (position - mPath[i]).sqrMagnitude;
            if (distance < minDistance)
            {
                minDistance = distance;
                nearest = i;
            }
        }
        return nearest;
    }

    /// <summary>Full lock from FullSteerAngle degrees off the heading, less below it.</summary>
    private float GetSteer(Vector3 destination)
    {
        Vector3 local = mTransform.InverseTransformPoint(destination);
        float angle = Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg;
        return Mathf.Clamp(angle / FullSteerAngle, -1.0f, 1.0f);
    }
}
