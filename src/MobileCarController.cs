/*
 * Turns the on-screen buttons in CarControllInput into throttle, brake, steering and handbrake
 * values for the base CarController. It also watches for a car that stays nearly still while
 * buttons are pressed and frees it in two stages. The first stage lifts and levels the car. The
 * second teleports it to its saved pose, which in mode 2 is first set to the nearest patrol point.
 * mTimer, mThrottleTimes, mBrakeTimes and mStartTimer2 carry that state between calls.
 */
using UnityEngine;

public class MobileCarController : CarController
{
    /// <summary>
    /// Static, so setting it freezes input for every MobileCarController at once.
    /// </summary>
    public static bool GuideController = false;
    public static bool ControllCarSpeed = false;
    private Rigidbody myRigidbody;
    private float mTimer;
    private bool mStartTimer2;
    private bool mStartTimer;
    private Transform mTransform;
    private int mBrakeTimes;
    private int mThrottleTimes;


    private DriftController mDriftController;
    void Awake()
    {
        myRigidbody = rigidbody;
        mTransform = transform;

        mDriftController = new DriftController();
    }
    
    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput,
        out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        // Frozen state: full handbrake and every other input zero. A destroyed car is also held
        // still.
        if (isStoped() || GuideController || (!GameTime.IsGameBeginCountDownFinished() && !GlobalManager.GetGuideInGame()))
        {
            throttleInput = 0.0f;
            brakeInput = 0.0f;
            steerInput = 0.0f;
            handbrakeInput = 1.0f;
            clutchInput = 0.0f;
            startEngineInput = false;
            targetGear = 0;
            if (mGameCarFightData.life <= 0.0f)
            {
                myRigidbody.angularVelocity = Vector3.zero;
                myRigidbody.velocity = Vector3.zero;
            }
        }
        else
        {
            clutchInput = 0.0f;
            startEngineInput = true;
            
            steerInput = Mathf.Clamp(-Input.acceleration.y, -1, 1);
            
            throttleInput = 0.0f; 
            brakeInput = 0.0f;
            handbrakeInput = 0.0f;
            throttleInput = !CarControllInput.pressUp ? 0 : 1;
            brakeInput = !CarControllInput.pressDown ? 0 : 1;
           
            // Throttle wins when both pedals are pressed.
            if (throttleInput > 0.0f && brakeInput > 0.0f)
            {
                brakeInput = 0.0f;
            }
            
            float localVelocitySquare = myRigidbody.velocity.sqrMagnitude;
            float deltaTime = Time.deltaTime;
            // A squared speed of 0.5 is about 0.71 units per second. Once the car has been still
            // longer than RecoveryTime (3 s), each call with throttle or brake held adds to the
            // counters. Stage one needs more than 10 calls with each pedal, then lifts the car and
            // starts stage two. In stage two, after another 3 s still, more than 5 presses in
            // total teleport the car. Moving faster clears all of this state.
            if (localVelocitySquare <= 0.5f)
            {
                mTimer += deltaTime;
                if (mTimer > GameCarFightData.RecoveryTime)
                {
                    if (throttleInput > 0.0f)
                    {
                        mThrottleTimes ++;
                    }
                    if (brakeInput > 0.0f)
                    {
                        mBrakeTimes ++;
                    }
                    if (mStartTimer2)
                    {
                        if(mThrottleTimes + mBrakeTimes > 5)
                        {
                            if (GlobalManager.getModeIndex() == Mode.Mode_Race)
                            {
                                SetCarPositionToPatrolPathPoint();                      
                            }
                            GetComponent<GameCarFightData>().setPRToOriginalPR();
                            mStartTimer2 = false;
                            mTimer = 0.0f;
                            mBrakeTimes = 0;
                            mThrottleTimes = 0;
                        }
                        
                    }
                    else
                    {
                        if (mThrottleTimes > 10 && mBrakeTimes > 10)
                        {
                            ResetCarPosition();
                            mTimer = 0.0f;
                            mStartTimer2 = true;
                            mBrakeTimes = 0;
                            mThrottleTimes = 0;
                        }
                    }
                }
            }
            else
            {
                mTimer = 0.0f;
                mStartTimer2 = false;
                mBrakeTimes = 0;
                mThrottleTimes = 0;
            }
    
            // The buttons decide steering, and left takes precedence over right.
            if (CarControllInput.pressLeft)
            {
                steerInput = -1;
            }
            else if (CarControllInput.pressRight)
            {
                steerInput = 1;
            }
            else
            {
                steerInput = 0;
            }
            targetGear = drivetrain.gear;
            
            // While drifting, the handbrake replaces the brake.
            if (mDriftController.ShouldDrift(localVelocitySquare, deltaTime, steerInput, brakeInput, throttleInput))
            {
                handbrakeInput = 1.0f;
                brakeInput = 0.0f;
            }
            
            // When ControllCarSpeed is set, all pedal input is cut above 3 units per second (9
            // when squared).
            if (ControllCarSpeed && localVelocitySquare > 3.0f * 3.0f)
            {
                throttleInput = 0.0f;
                brakeInput = 0.0f;
                handbrakeInput = 0.0f;
            }
        }
    }

    /// <summary>
    /// Raises the car 3 units, keeps only its yaw so pitch and roll become zero, then stops it.
    /// </summary>
    private void ResetCarPosition()
    {
        mTransform.position = new Vector3(mTransform.position.x, mTransform.position.y + 3.0f, mTransform.position.z);
        mTransform.eulerAngles = new Vector3(0.0f, mTransform.eulerAngles.y, 0.0f);
        myRigidbody.angularVelocity = Vector3.zero;
        myRigidbody.velocity = Vector3.zero;
    }

    /// <summary>
    /// Stores the patrol point nearest the car as the respawn pose, facing the following point.
    /// Past the last point it wraps, so with 5 points and nearest index 4 the car faces point 0.
    /// </summary>
    private void SetCarPositionToPatrolPathPoint()
    {
        Vector3[] pathPoints = Scene.getScenePatrol(GlobalManager.getUnitySceneIndex(), 0);
        Vector3 position = mTransform.position;
        float minDistance = float.MaxValue;
        int n = pathPoints.Length;
        int nearestPathIndex = 0;
        for (int i = 0; i != n; i++)
        {
            float distance = (position - pathPoints[i]).sqrMagnitude;
            if (distance < minDistance)
            {
                minDistance = distance;
                nearestPathIndex = i;
            }
        }
        Vector3 forwardPoint = pathPoints[nearestPathIndex + 1 < n ? nearestPathIndex + 1 : 0];
        mGameCarFightData.setCarOriginalPR(pathPoints[nearestPathIndex], 
		                                   Quaternion.LookRotation(forwardPoint - pathPoints[nearestPathIndex]));
    }
}
