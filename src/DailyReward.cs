using System;

/// <summary>
/// The seven days' rewards, one collected a day, in turn: after day 7 comes day 1 again. The saved
/// DailyReward is the last collected day, DailyRewardDate the date it was collected.
/// </summary>
public static class DailyReward
{
    public const int Days = 7;

    public static readonly int[] RewardNumberInfo = { 500, 50, 100, 1000, 2000, 100, 200 };

    /// <summary>1 coin, 2 gem, else experience.</summary>
    public static readonly int[] RewardTypeInfo = { 1, 3, 2, 1, 1, 3, 2 };

    /// <summary>Today's day, 1 to 7: the day collected today, else the one after the last collected.</summary>
    public static int getDay()
    {
        string last = PersistenceHelper.getDailyReward();
        if (string.IsNullOrEmpty(last))
        {
            return 1;
        }
        int day = int.Parse(last);
        return isCollected() ? day : day % Days + 1;
    }

    public static bool isCollected()
    {
        string date = PersistenceHelper.getDailyRewardDate();
        return !string.IsNullOrEmpty(date) && DateTime.Parse(date) == DateTime.Today;
    }

    /// <summary>Pays today's reward unless it was collected today; true when it paid.</summary>
    public static bool collect()
    {
        if (isCollected())
        {
            return false;
        }
        int day = getDay();
        PersistenceHelper.saveDailyReward(day.ToString());
        PersistenceHelper.saveDailyRewardDate(DateTime.Today.ToShortDateString());
        addReward(RewardTypeInfo[day - 1], RewardNumberInfo[day - 1]);
        return true;
    }

    /// <summary>Pays a reward of the given type (1 coin, 2 gem, else experience) and tells the labels.</summary>
    public static void addReward(int rewardType, int number)
    {
        Message msg = new Message();
        if (rewardType == 1)
        {
            GlobalManager.addCoin(number);
            msg.what = Message.Msg_UpdateCoin;
            msg.value1 = GlobalManager.getCoin();
        }
        else if (rewardType == 2)
        {
            GlobalManager.addGem(number);
            msg.what = Message.Msg_UpdatePearl;
            msg.value1 = GlobalManager.getGem();
        }
        else
        {
            GlobalManager.addPlayerEXP(number);
            return;
        }
        MessageControllCentercs.getInstance().sendMessage(msg);
    }
}
