/// <summary>
/// The run's counters for the level task; GetTaskNumberDone reads the one of each task type of
/// LevelData's table. Reset when a match is loaded.
/// </summary>
public class LevelTaskData
{
    // Task types 2, 13 and 14 count buses.
    public static readonly int CrashSpecificCarType = CarInfos.CarTypeBus1;

    /// <summary>
    /// Task type 3 reads this value.
    /// </summary>
    public static int GameTime;
    public static bool PlayerFinishRace;
    public static int CrashSpecificCarNum;
    public static int CrashAnyCarNum;
    public static int SeizeKingCupTimes;
    public static int CrashKingCupOwerTimes;
    public static int KingCupArrivedTimes;
    public static int CrashCarNumViaHighSpeed;
    public static int CrashSpecificCarNumViaHighSpeed;
    public static int CrashCarNumViaRocket;
    public static int CrashSpecificCarNumViaRocket;
    public static int CrashCarViaExplosionSelf;
    public static int CrashSpecificCarNumViaExplosionSelf;
    public static int UseSlowTimes;
    public static int CrashCarNumViaProps;

    /// <summary>
    /// Deaths and score are not cleared here: task types 1 and 5 read them from GameData, whose own
    /// Reset clears them.
    /// </summary>
    public static void Reset()
    {
        GameTime = 0;
        PlayerFinishRace = false;
        // The chained assignment sets every counter on this line to 0.
        CrashSpecificCarNum = CrashAnyCarNum = SeizeKingCupTimes = CrashKingCupOwerTimes = KingCupArrivedTimes = 0;
        CrashCarNumViaHighSpeed = CrashSpecificCarNumViaHighSpeed = CrashCarNumViaRocket = CrashSpecificCarNumViaRocket = 0;
        CrashCarViaExplosionSelf = CrashSpecificCarNumViaExplosionSelf = UseSlowTimes = CrashCarNumViaProps = 0;
    }

    /// <summary>
    /// Maps a task type from LevelData's table to its counter. For example, type 5 returns the
    /// player's score from GameData, and type 8 returns the number of times the cup reached its
    /// destination while the player carried it.
    /// </summary>
    public static int GetTaskNumberDone(int taskType)
    {
        switch (taskType)
        {
            // Type 1 counts the player's deaths, which GameData keeps rather than this class.
            case 1: return GameData.getDeadCount();
            // Types 13 and 14 also count only that car type, but only for kills made with a rocket
            // or with explode-self.
            case 2: return CrashSpecificCarNum;
            case 3: return GameTime;
            case 4: return CrashAnyCarNum;
            case 5: return GameData.getScoreNumber(CarInfos.getPlayerDriverName());
            case 6: return SeizeKingCupTimes;
            case 7: return CrashKingCupOwerTimes;
            case 8: return KingCupArrivedTimes;
            case 9: return CrashCarNumViaHighSpeed;
            case 10: return CrashCarNumViaRocket;
            case 11: return CrashCarViaExplosionSelf;
            case 12: return UseSlowTimes;
            case 13: return CrashSpecificCarNumViaRocket;
            case 14: return CrashSpecificCarNumViaExplosionSelf;
            case 15: return CrashCarNumViaProps;
        }
        // Any type outside 1 to 15, including 0 and negatives, reads as done zero times.
        return 0;
    }
}
