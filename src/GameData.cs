using System.Collections.Generic;

/// <summary>
/// The state of one run: each driver's score by name, the player's kills and deaths, and whether
/// the run is over. Reset when a match level is loaded.
/// </summary>
public static class GameData
{
    public static bool GameOver;

    private static readonly Dictionary<string, int> Scores = new Dictionary<string, int>();
    private static int KillCount;
    private static int DeadCount;

    public static void Reset()
    {
        Scores.Clear();
        KillCount = 0;
        DeadCount = 0;
        GameOver = false;
    }

    public static void addScoreNumber(string driver, int score)
    {
        Scores[driver] = getScoreNumber(driver) + score;
    }

    public static void setScoreNumber(string driver, int score)
    {
        Scores[driver] = score;
    }

    public static int getScoreNumber(string driver)
    {
        int score;
        Scores.TryGetValue(driver, out score);
        return score;
    }

    /// <summary>1 plus the number of drivers with a higher score, so a tie keeps the player ahead.</summary>
    public static int getPlayerRank()
    {
        int playerScore = getScoreNumber(CarInfos.getPlayerDriverName());
        int rank = 1;
        foreach (int score in Scores.Values)
        {
            if (score > playerScore)
            {
                rank++;
            }
        }
        return rank;
    }

    public static void addKillCount()
    {
        KillCount++;
    }

    public static int getKillCount()
    {
        return KillCount;
    }

    public static void addDeadCount()
    {
        DeadCount++;
    }

    public static int getDeadCount()
    {
        return DeadCount;
    }
}
