/// <summary>
/// Holds a player's chosen decoration type, starting at -1, and car type, starting at 1; the
/// properties read and write them without checks.
/// </summary>
public class PlayerCarSetupProperties
{
    private int mDecorationType = -1;
    private int mCarType = 1;
    
    public int decorationType
    {
        get
        {
            return mDecorationType;
        }
        set
        {
            mDecorationType = value;
        }
    }
    
    public int carType
    {
        get
        {
            return mCarType;
        }
        set
        {
            mCarType = value;
        }
    }
}
