// Stand-in for the vehicle-physics package's CarController (isStoped/stop/resume and mGameCarFightData are this project's additions).
using UnityEngine;

public abstract class CarController : MonoBehaviour
{
    const float Acceleration = 8f;        // m/s² at full throttle
    const float BrakeDeceleration = 16f;  // m/s² at full brake or handbrake
    const float RollingDeceleration = 2f; // m/s² with no pedal
    const float ReverseShare = 0.3f;      // top reverse speed as a share of top speed
    const float MaxTurnRate = 90f;        // degrees per second at full lock
    const float FullTurnSpeed = 5f;       // m/s from which the car turns at the full rate

    protected Drivetrain drivetrain;
    Axles mAxles;
    public GameCarFightData mGameCarFightData;

    bool mStoped;
    float mSpeed;

    protected abstract void GetInput(out float throttleInput, out float brakeInput, out float steerInput,
        out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);

    public bool isStoped()
    {
        return mStoped;
    }

    /// <summary>Takes the car away from its driver: from now on it only brakes to a halt.</summary>
    public void stop()
    {
        mStoped = true;
    }

    public void resume()
    {
        mStoped = false;
    }

    /// <summary>
    /// Drives the car on the ground plane from the driver's input: throttle speeds it up along its
    /// heading up to the top speed set in its CarBasicProperties (km/h), brake slows it and then
    /// reverses, handbrake only slows, steer turns it, the more the faster it goes.
    /// </summary>
    void FixedUpdate()
    {
        if (drivetrain == null)
        {
            drivetrain = GetComponent<Drivetrain>();
        }
        if (mGameCarFightData == null)
        {
            mGameCarFightData = GetComponent<GameCarFightData>();
        }
        if (mAxles == null)
        {
            mAxles = GetComponent<Axles>();
        }

        float throttle, brake, steer, handbrake, clutch;
        bool startEngine;
        int targetGear;
        GetInput(out throttle, out brake, out steer, out handbrake, out clutch, out startEngine, out targetGear);
        if (mStoped)
        {
            throttle = 0f;
            brake = 0f;
            steer = 0f;
            handbrake = 1f;
        }

        float dt = Time.fixedDeltaTime;
        Transform t = transform;
        Rigidbody body = rigidbody;
        Vector3 forward = t.forward;
        forward.y = 0f;
        forward = forward.normalized;
        if (body != null)
        {
            mSpeed = Vector3.Dot(body.velocity, forward);
        }

        CarBasicProperties properties = drivetrain != null ? drivetrain.mCarBasicProperties : null;
        float maxSpeed = (properties != null ? properties.maxSpeed : 60f) / 3.6f;

        if (throttle > 0f && mSpeed >= 0f)
        {
            if (mSpeed < maxSpeed)
            {
                mSpeed = Mathf.Min(mSpeed + Acceleration * throttle * dt, maxSpeed);
            }
            else
            {
                mSpeed = Mathf.Max(mSpeed - RollingDeceleration * dt, maxSpeed);
            }
        }
        else if (throttle > 0f)
        {
            mSpeed = Mathf.Min(mSpeed + BrakeDeceleration * throttle * dt, 0f);
        }
        else if (brake > 0f && mSpeed > 0f)
        {
            mSpeed = Mathf.Max(mSpeed - BrakeDeceleration * brake * dt, 0f);
        }
        else if (brake > 0f)
        {
            mSpeed = Mathf.Max(mSpeed - Acceleration * brake * dt, -maxSpeed * ReverseShare);
        }
        else
        {
            float slow = (handbrake > 0f ? BrakeDeceleration * handbrake : RollingDeceleration) * dt;
            mSpeed = mSpeed > 0f ? Mathf.Max(mSpeed - slow, 0f) : Mathf.Min(mSpeed + slow, 0f);
        }

        float turn = steer * MaxTurnRate * Mathf.Clamp(mSpeed / FullTurnSpeed, -1f, 1f) * dt;
        t.Rotate(new Vector3(0f, turn, 0f));
        forward = t.forward;
        forward.y = 0f;
        forward = forward.normalized;

        if (body != null)
        {
            body.velocity = forward * mSpeed + new Vector3(0f, body.velocity.y, 0f);
        }
        else
        {
            t.position += forward * mSpeed * dt;
        }
        if (mAxles != null)
        {
            foreach (Wheel wheel in mAxles.allWheels)
            {
                wheel.angularVelocity = mSpeed / wheel.radius;
            }
        }
    }
}
