using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Three tasks a day of PersistenceHelper's seven types (1 any game, 2 race, 3 combat, 4 kingdom,
/// 5 destroy cars, 6 be destroyed, 7 finish first), each saved as "type_requirement". A task's
/// progress is its type's saved value; reaching the requirement completes it and pays its reward.
/// </summary>
public static class DailyTask
{
    public const int TaskNumber = 3;

    private const char Seperator = '_';

    // Per type, indexed by type minus one: the requirements a task picks from, and what each unit
    // of requirement pays in its reward type (1 coin, 2 gem, else experience).
    private static readonly int[][] Requirements = {
        new int[] { 3, 5 }, new int[] { 2, 3 }, new int[] { 2, 3 }, new int[] { 2, 3 },
        new int[] { 10, 20 }, new int[] { 5, 10 }, new int[] { 1, 2 }
    };
    private static readonly int[] RewardUnit = { 100, 150, 150, 150, 30, 10, 5 };
    private static readonly int[] RewardType = { 1, 1, 1, 1, 1, 3, 2 };

    private static readonly string[] TaskPrefix = { "Play", "Play", "Play", "Play", "Destroy", "Be destroyed", "Finish first" };
    private static readonly string[] TaskSuffix = { "games.", "races.", "combat games.", "kingdom games.", "cars.", "times.", "times." };

    /// <summary>Makes the day's three tasks, of three different types, when a new day began.</summary>
    public static void init()
    {
        if (!PersistenceHelper.canCreateNewTask())
        {
            return;
        }
        List<int> types = new List<int> { 1, 2, 3, 4, 5, 6, 7 };
        string[] tasks = new string[TaskNumber];
        for (int i = 0; i < TaskNumber; i++)
        {
            int type = types[Random.Range(0, types.Count)];
            types.Remove(type);
            int[] requirements = Requirements[type - 1];
            tasks[i] = type.ToString() + Seperator + requirements[Random.Range(0, requirements.Length)];
        }
        PersistenceHelper.createNewTask(tasks[0], tasks[1], tasks[2]);
    }

    public static int getTaskType(int index)
    {
        return int.Parse(PersistenceHelper.getTask(index).Split(Seperator)[0]);
    }

    public static int getTaskRequirement(int index)
    {
        return int.Parse(PersistenceHelper.getTask(index).Split(Seperator)[1]);
    }

    public static string getTaskDesc(StringBuilder builder, int type, int requirement)
    {
        builder.Append(TaskPrefix[type - 1]).Append(' ').Append(requirement).Append(' ').Append(TaskSuffix[type - 1]);
        return builder.ToString();
    }

    public static int getRewardNumber(int type, int requirement)
    {
        return RewardUnit[type - 1] * requirement;
    }

    public static int getRewardType(int type, int requirement)
    {
        return RewardType[type - 1];
    }

    /// <summary>Adds a finished run to the day's tasks; rank 1 is a first place.</summary>
    public static void settlement(int mode, int kills, int deaths, int rank)
    {
        init();
        for (int i = 0; i < TaskNumber; i++)
        {
            int type = getTaskType(i);
            int requirement = getTaskRequirement(i);
            int value = PersistenceHelper.addTaskValue(type, getRunValue(type, mode, kills, deaths, rank));
            if (value >= requirement && !PersistenceHelper.GetTaskCompleted(i))
            {
                PersistenceHelper.SaveDailyTaskCompleted(i, true, true);
                DailyReward.addReward(getRewardType(type, requirement), getRewardNumber(type, requirement));
            }
        }
    }

    // Modes: 0 combat, 1 kingdom, 2 race.
    private static int getRunValue(int type, int mode, int kills, int deaths, int rank)
    {
        switch (type)
        {
            case 1: return 1;
            case 2: return mode == Mode.Mode_Race ? 1 : 0;
            case 3: return mode == Mode.Mode_Combat ? 1 : 0;
            case 4: return mode == Mode.Mode_Cup ? 1 : 0;
            case 5: return kills;
            case 6: return deaths;
            case 7: return rank == 1 ? 1 : 0;
        }
        return 0;
    }
}
