/*
 * Keeps per-level progress: best rank, best score or time, first-entry and first-failure flags,
 * and task completion, for as many levels as LevelDataContainer.getLevelNumber reports. Init must
 * run before any other call, because every getter and recorder indexes the static arrays it
 * creates. Each array is loaded only once, from a '_'-separated string read through
 * PersistenceHelper; levels the string does not reach keep their default. Each Record method
 * updates one array and writes that array's whole string back through PersistenceHelper, and
 * recording a rank also recomputes the unlocked level. Callers number levels from 1, and the
 * arrays index them from 0.
 */
using System;
using System.Text;
using UnityEngine;

public class LevelData
{
    private LevelData()
    {
    }

    /// <summary>
    /// Every saved string is joined and split on this character, so changing it would stop strings
    /// saved with the old one from splitting into per-level entries.
    /// </summary>
    private const char StringSeperator = '_';

    /// <summary>
    /// Best result per level, 0-based. Normally it is a score where higher is better; for
    /// time-format modes it is a time where lower is better.
    /// </summary>
    private static int[]  BestPerformanceOfLevel = null;
   

    /// <summary>
    /// Best finishing rank per level, where lower is better; it starts at 6, and a rank above 3
    /// stops unlocking at that level.
    /// </summary>
    private static int[] BestRank = null;

    /// <summary>
    /// True until RecordFirstEnterLevel has been called for that level.
    /// </summary>
    private static bool[] FirstEnerLevel = null;

    private static bool[] FirstFailureLevel = null;

    /// <summary>
    /// Whether the level's task has ever been completed; this flag stays false until a completing
    /// run is recorded.
    /// </summary>
    private static bool[] LevelTaskCompleted = null;
    
    /// <summary>
    /// Indexed by task type minus one, so valid types are 1 to 15; the entry at the same index in
    /// LevelTaskSuffix completes the description.
    /// </summary>
    private static readonly String[] LevelTaskPrefix = {
        "Not destroyed in one run.",
        "Destroy",
        "Finish in",
        "Destroy",
        "Achieve",
        "Snatch king's crown",
        "Destroy cars with crown",
        "Carry crown to the destination",
        "Use RUSH to destroy",
        "Use MISSILE to destroy",
        "Use EXPLODE to destroy",
        "Use SLOW",
        "Use MISSILE to destroy",
        "Use EXPLODE to destroy",
        "Use props to destroy"
    };
    
    private static readonly String[] LevelTaskSuffix = {
        "",
        "buses in one run.",
        "seconds in one run.",
        "cars in one run.",
        "points in one run.",
        "times in one run.",
        "times in one run.",
        "times in one run.",
        "cars in one run.",
        "cars in one run.",
        "enemy cars in one run.",
        "times in one run.",
        "buses in one run",
        "buses in one run",
        "cars in one run"
    };

    private static readonly int[] ModifiedLevel = new int[] { };

    /// <summary>
    /// Highest playable level, 1-based. It is recomputed after loading and after every recorded
    /// result.
    /// </summary>
    private static int UnlockLevel = 1;

    public static void Init()
    {
        int levelNum = LevelDataContainer.getLevelNumber();

        // The null check means a repeated Init keeps the in-memory state instead of reloading it.
        if (FirstEnerLevel == null)
        {
            FirstEnerLevel = new bool[levelNum];
            // The value passed to SetArray is what levels keep when the saved string has no entry
            // for them.
            TelraLia.DoodleArray.SetArray(FirstEnerLevel, true);
            String data = PersistenceHelper.GetFirstEnterLevel();
            if (!string.IsNullOrEmpty(data))
            {
                String[] splits = data.Split(StringSeperator);
                int len = splits.Length;
                for (int i = 0; i != len; ++i)
                {
                    // Entries were written by Compose from bool values, so they are "True"/"False"
                    // text that bool.Parse reads back.
                    FirstEnerLevel[i] = bool.Parse(splits[i]);
                }
            }
        }

        if (FirstFailureLevel == null)
        {
            FirstFailureLevel = new bool[levelNum];
            TelraLia.DoodleArray.SetArray(FirstFailureLevel, true);
            String data = PersistenceHelper.GetFirstFailureLevel();
            if (!string.IsNullOrEmpty(data))
            {
                String[] splits = data.Split(StringSeperator);
                int len = splits.Length;
                for (int i = 0; i != len; ++i)
                {
                    FirstFailureLevel[i] = bool.Parse(splits[i]);
                }
            }
        }


        if (BestPerformanceOfLevel == null)
        {
            BestPerformanceOfLevel = new int[levelNum];
            BestRank = new int[levelNum];

            for (int level = 0; level != levelNum; ++level)
            {
                // A starting rank of 6 is above the unlock limit of 3, so an unplayed level blocks
                // every level after it.
                BestRank[level] = 6;
                int minInfo = 0;
                int maxInfo = 3600;
                int modeIndex = LevelDataContainer.getModeIndex(level + 1);
                bool timeFormat = IsTimeFormat(modeIndex);
                // Time-format modes start at 3600, so any real time is lower and wins the Min in
                // RecordBestPerformance; other modes start at 0, so any score wins the Max.
                // Example: level 4 (mode 2) starts at 3600, and level 1 (mode 0) starts at 0.
                int initInfo = !timeFormat ? Mathf.Min(minInfo, maxInfo) : Mathf.Max(minInfo, maxInfo);
                BestPerformanceOfLevel[level] = initInfo;
            }

            String data = PersistenceHelper.getLevelAchivement();
            if (!string.IsNullOrEmpty(data))
            {
                String[] splits = data.Split(StringSeperator);
                // The string holds rank_info pairs, so the pair count is half the piece count, and
                // an odd trailing piece is ignored. Example: "2_1500_6_0" gives level 1 rank 2 and
                // info 1500, and level 2 rank 6 and info 0.
                int len = splits.Length / 2;
                for (int i = 0; i != len; ++i)
                {
                    int index = i * 2;
                    BestRank[i] = int.Parse(splits[index]);
                    BestPerformanceOfLevel[i] = int.Parse(splits[index + 1]);
                }
            }


            // This call must come after the ranks are loaded, because it reads BestRank.
            UpdateUnlockLevel();
        }

        if (LevelTaskCompleted == null)
        {
            LevelTaskCompleted = new bool[levelNum];
            TelraLia.DoodleArray.SetArray(LevelTaskCompleted, false);
            String data = PersistenceHelper.getLevelTaskCompleted();
            if (!string.IsNullOrEmpty(data))
            {
                String[] splits = data.Split(StringSeperator);
                int len = splits.Length;
                for (int i = 0; i != len; ++i)
                {
                    LevelTaskCompleted[i] = bool.Parse(splits[i]);
                }
            }
        }
    }

    /// <summary>
    /// The first level, in order, whose best rank is worse than 3 is the last unlocked one; if
    /// every level is ranked 3 or better, all levels are open. Example: ranks 1, 3, 5, 6, … give
    /// UnlockLevel 3, so levels 1 to 3 can be played.
    /// </summary>
    private static void UpdateUnlockLevel()
    {
        int total = BestRank.Length;
        UnlockLevel = total;
        for (int i = 0; i != total; ++i)
        {
            if (BestRank[i] > 3)
            {
                UnlockLevel = i + 1;
                break;
            }
        }
    }

    /// <summary>
    /// levelTaskType must be 1 to 15; any other value indexes outside the array.
    /// </summary>
    public static string GetLevelTaskDescPrefix(int levelTaskType)
    {
        return LevelTaskPrefix[levelTaskType - 1];
    }

    public static string GetLevelTaskDescSuffix(int levelTaskType)
    {
        return LevelTaskSuffix[levelTaskType - 1];
    }

    /// <summary>
    /// Writes rank then info for every level, in the order Init reads them back, with no trailing
    /// separator.
    /// </summary>
    private static string ComposeAllBestPerformance()
    {
        int len = LevelDataContainer.getLevelNumber();
        StringBuilder builder = new StringBuilder();

        for (int level = 0; level != len; ++level)
        {
            builder.Append(BestRank[level]);
            builder.Append(StringSeperator);
            builder.Append(BestPerformanceOfLevel[level]);
            if (level != (len - 1))
            {
                builder.Append(StringSeperator);
            }
        }

        return builder.ToString();
    }

    private static string ComposeLevelTaskComplete()
    {
        int len = LevelDataContainer.getLevelNumber();
        StringBuilder builder = new StringBuilder();

        for (int level = 0; level != len; ++level)
        {
            builder.Append(LevelTaskCompleted[level]);
            if (level != (len - 1))
            {
                builder.Append(StringSeperator);
            }
        }

        return builder.ToString();
    }

    /// <summary>
    /// Joins the flag arrays; bools append as "True"/"False". Example: {true, false, true} gives
    /// "True_False_True".
    /// </summary>
    private static String Compose<T>(T[] arr)
    {
        int len = arr.Length;
        StringBuilder builder = new StringBuilder();

        for (int i = 0; i != len; ++i)
        {
            builder.Append(arr[i]);
            if (i != len - 1)
            {
                builder.Append(StringSeperator);
            }
        }

        return builder.ToString();
    }

   private static String ComposeFirstEnterLevel() {
        return Compose(FirstEnerLevel); 
   }

   private static String ComposeFirstFailureLevel()
	{
        return Compose(FirstFailureLevel);  
   }

    /// <summary>
    /// Mode 2 is the only mode whose result is a time where lower is better.
    /// </summary>
    public static bool IsTimeFormat(int modeIndex)
    {
        return modeIndex == Mode.Mode_Race;
    }

    public static int GetUnlockLevel()
    {
        return UnlockLevel;
    }

    /// <summary>
    /// Rank and info are improved separately, so the stored best rank and best info can come from
    /// different runs. The whole string is saved on every call, even without an improvement, and
    /// then unlocking is recomputed. Example: a time-format level holding 3600 that records 95
    /// keeps 95, and a later 120 leaves 95.
    /// </summary>
    public static void RecordBestPerformance(int levelNo, int rank, int info)
    {
        int level = levelNo - 1;
       if (BestRank[level] > rank)
        {
            BestRank[level] = rank;
        }

        int modeIndex = LevelDataContainer.getModeIndex(levelNo);
        int bestInfo = BestPerformanceOfLevel[level];
        int newBestInfo = !IsTimeFormat(modeIndex) ? 
            Mathf.Max(info, bestInfo) : Mathf.Min(info, bestInfo);
        BestPerformanceOfLevel[level] = newBestInfo;

        String data = ComposeAllBestPerformance();
        PersistenceHelper.saveLevelAchievement(data);

        UpdateUnlockLevel();
    }

    /// <summary>
    /// Returns true only on the first call for a level. The flag is cleared every time, but the
    /// string is saved only when the flag changed from true.
    /// </summary>
    public static bool RecordFirstEnterLevel(int levelNo)
    {
        bool first = FirstEnerLevel[levelNo - 1];
        FirstEnerLevel[levelNo - 1] = false;

        if (first)
        {
            String data = ComposeFirstEnterLevel();
            PersistenceHelper.SaveFirstEnterLevel(data);
        }

        return first;
    }

    /// <summary>
    /// Works like RecordFirstEnterLevel, but for the first failure on a level.
    /// </summary>
    public static bool RecordFirstFailureLevel(int levelNo)
    {
        bool first = FirstFailureLevel[levelNo - 1];
        FirstFailureLevel[levelNo - 1] = false;

        if (first)
        {
            String data = ComposeFirstFailureLevel();
            PersistenceHelper.SaveFirstFailureLevel(data);
        }

        return first;
    }

    public static int GetBestPerformance(int levelNo)
    {
        return BestPerformanceOfLevel[levelNo - 1];
    }

    public static int GetRank(int levelNo)
    {
        return BestRank[levelNo - 1];
    }


    private static bool RecordLevelTask(int levelNo, bool completed)
    {
        int level = levelNo - 1;
        // first is true while the task has not yet been marked complete. RecordLevelTask(int)
        // passes completed as true only, so the flag only goes from false to true and is saved at
        // that change.
        bool first = !LevelTaskCompleted[level];
        LevelTaskCompleted[level] = completed;

        if (first)
        {
            //neu la lan dau tien thi se ghi nhan lai du lieu
            String data = ComposeLevelTaskComplete();
            PersistenceHelper.saveLevelTaskCompleted(data);
        }

        return first;
    }

    public static bool GetLevelTaskState(int levelNo)
    {
        return LevelTaskCompleted[levelNo - 1];
    }


    /// <summary>
    /// 返回是否第一次达到目标
    /// </summary>
    /// <param name="levelNo"></param>
    /// <returns></returns>
    public static bool RecordLevelTask(int levelNo)
    {
        int taskType = LevelDataContainer.GetLevelTaskType(levelNo);
        if (taskType == -1)
        {
            return false;
        }

        int target = LevelDataContainer.GetLevelTaskNumber(levelNo);
        int progress = LevelTaskData.GetTaskNumberDone(taskType);
        // Task type 3 and LevelTaskNotDestroyed (type 1) count down: progress must stay at or
        // below the target. Example: level 4 (type 3, target 100) completes with progress 87 if
        // the race was finished; level 25 (type 1, target 0) completes only with progress 0.
        bool atMost = (taskType == 3 || taskType == LevelDataContainer.LevelTaskNotDestroyed);
        bool completed = false;
        if (atMost)
        {
            completed = progress <= target;
            // A type 3 task counts only when LevelTaskData.PlayerFinishRace is set.
            if (taskType == 3 && !LevelTaskData.PlayerFinishRace)
            {
                completed = false;
            }
        }
        else
        {
            // All other types count up. Example: level 2 (type 5, target 3000) completes with
            // progress 3200.
            completed = progress >= target;
        }
        
        bool firstTime = false;
        // A run that misses the target leaves the stored state alone, so a completed task stays
        // completed.
        if (completed)
        {
            firstTime = RecordLevelTask(levelNo, completed);
        }

        return firstTime;
    }

    /// <summary>
    /// Reads the value straight from the static level table.
    /// </summary>
    public static int GetLevelBasicCoinReward(int levelNo)
    {
        return LevelDataContainer.GetLevelBasicCoinReward(levelNo);
    }

    public static int GetLevelBasicEXPReward(int levelNo)
    {
        return LevelDataContainer.GetLevelBasicEXPReward(levelNo);
    }
}
