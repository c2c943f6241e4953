/// <summary>
/// Tells a player's car when to drift: braking into a turn faster than DocumentData's drift speed.
/// DriftVelocitySqr is a squared speed in km/h, the car's squared speed comes in m/s. Once begun,
/// a drift holds for DriftHoldTime while the turn goes on without throttle.
/// </summary>
public class DriftController
{
    private const float DriftHoldTime = 0.5f;

    private float mHoldTimer;

    public bool ShouldDrift(float velocitySqr, float deltaTime, float steer, float brake, float throttle)
    {
        bool fastTurn = steer != 0.0f
            && velocitySqr * DocumentData.DriftSqrVelocityMS_TO_KMH_Factor >= DocumentData.DriftVelocitySqr;
        if (fastTurn && brake > 0.0f)
        {
            mHoldTimer = DriftHoldTime;
            return true;
        }
        if (fastTurn && throttle <= 0.0f && mHoldTimer > 0.0f)
        {
            mHoldTimer -= deltaTime;
            return true;
        }
        mHoldTimer = 0.0f;
        return false;
    }
}
