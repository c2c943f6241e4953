/// <summary>
/// A car's wait, in the kingdom mode, between giving up the king's crown and being able to take it
/// again. A new car may take it at once.
/// </summary>
public class SeizeKingCup
{
    private const float CoolDownTime = 3.0f;

    private float mTimer = CoolDownTime;

    public bool Ready()
    {
        return mTimer >= CoolDownTime;
    }

    public void BeginCD()
    {
        mTimer = 0.0f;
    }

    public void Update(float deltaTime)
    {
        if (mTimer < CoolDownTime)
        {
            mTimer += deltaTime;
        }
    }
}
