/*
 * Checks game rules beneath the menus by calling their static entry points directly. These cover
 * in-race score and kill messages passed through the message centre, the start and finish
 * countdowns, daily tasks and rewards keyed to the saved date, and video rewards on the main
 * screen. Moving back a day is done by writing yesterday's date into the saved date keys, so no
 * clock is changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProgressTests
{
    /// <summary>
    /// Fills the three fields these handlers read and hands the message to the shared message
    /// centre instance.
    /// </summary>
    private static void Send(int what, string str1, int value1)
    {
        Message msg = new Message();
        msg.what = what;
        msg.str1 = str1;
        msg.value1 = value1;
        MessageControllCentercs.getInstance().sendMessage(msg);
    }

    private static string Yesterday()
    {
        // Produces yesterday in short date format, the form the tests write back into the saved
        // date keys.
        return DateTime.Today.AddDays(-1).ToShortDateString();
    }

    [Fact]
    public void RunScoresRankThePlayerAndCountKills()
    {
        TestGame.Fresh();
        GameData.Reset();
        GlobalManager.setLevelNo(7);
        string player = CarInfos.getPlayerDriverName();
        string ai = CarInfos.getAICarDriverName(1);
        new ScoreMessageTotalDeathModeHandler();

        // The AI driver scores 500 and the player, credited with one kill, is expected at 400,
        // which puts the player second.
        Send(Message.Msg_AddScore, ai, 500);
        Send(Message.Msg_UpdateSlainInfo, player, 0);
        Assert.Equal(400, GameData.getScoreNumber(player));
        Assert.Equal(1, GameData.getKillCount());
        Assert.Equal(2, GameData.getPlayerRank());

        // Setting the AI driver's score to 400 ties it with the player, and the test expects the
        // player to rank first.
        Send(Message.Msg_UpdateScore, ai, 400);
        Assert.Equal(1, GameData.getPlayerRank());

        // A handler that leaves while a message is handed round; the later ones still get it,
        // and a driver's label counts each of the driver's kills.
        new LeavingHandler();
        UILabel kills = new GameObject("Kills").AddComponent<UILabel>();
        kills.text = ai;
        new SettlementDriverKillMessageHandler(kills);
        Send(Message.Msg_UpdateSlainInfo, ai, 0);
        Send(Message.Msg_UpdateSlainInfo, ai, 0);
        // The label starts as the AI driver's name, and that driver's two kills turn it into "2".
        Assert.Equal("2", kills.text);
    }

    private class LeavingHandler : MessageHandler
    {
        public override bool handle(Message message)
        {
            remove();
            return false;
        }
    }

    [Fact]
    public void CountdownsReportEachNumberOnceThenFinish()
    {
        List<int> numbers = new List<int>();
        GameTime.StartGameBeginCountDown(3);
        // Frames of 1/30 s run until the countdown ends, and each number from 3 down to 0 must be
        // reported once.
        while (!GameTime.IsGameBeginCountDownFinished())
        {
            GameTime.Update(TestGame.FrameTime);
            if (GameTime.HasNewGameBeginNumber())
            {
                numbers.Add(GameTime.GetNewGameBeginNumber());
            }
        }
        Assert.Equal(new[] { 3, 2, 1, 0 }, numbers);

        numbers.Clear();
        GameTime.StartGameFinishCountDown(2);
        // Four updates of 0.9 s (3.6 s in all) must report 2, 1 and 0 once each and leave the
        // countdown finished.
        for (int i = 0; i < 4; i++)
        {
            GameTime.UpdateFinishCountDown(0.9f);
            if (GameTime.HasNewGameFinishNumber())
            {
                numbers.Add(GameTime.GetNewGameFinishNumber());
            }
        }
        Assert.Equal(new[] { 2, 1, 0 }, numbers);
        Assert.True(GameTime.IsGameFinishCountDownFinished());
    }

    [Fact]
    public void DailyTasksAreMadeOnceADay()
    {
        TestGame.Fresh();
        DailyTask.init();
        HashSet<int> types = new HashSet<int>();
        for (int i = 0; i < DailyTask.TaskNumber; i++)
        {
            types.Add(DailyTask.getTaskType(i));
            Assert.InRange(DailyTask.getTaskType(i), 1, 7);
        }
        // Every task type must fall between 1 and 7, and the tasks must cover exactly three
        // distinct types.
        Assert.Equal(3, types.Count);

        int type = DailyTask.getTaskType(0);
        PersistenceHelper.addTaskValue(type, 1);
        PersistenceHelper.SaveDailyTaskCompleted(0, true, true);
        // A second init on the same day keeps progress. Once TaskDate is moved to yesterday, init
        // clears the value and the completion flag.
        DailyTask.init();
        Assert.Equal(1, PersistenceHelper.getTaskValue(type));

        PlayerPrefs.SetString("TaskDate", Yesterday());
        DailyTask.init();
        Assert.Equal(0, PersistenceHelper.getTaskValue(type));
        Assert.False(PersistenceHelper.GetTaskCompleted(0));
    }

    [Fact]
    public void SettlementProgressesTasksAndPaysEachOnce()
    {
        TestGame.Fresh();
        DailyTask.init();
        // Each string pairs a task type with a number after the underscore. Tasks 0, 1 and 2 here
        // are types 1, 5 and 7.
        PersistenceHelper.createNewTask("1_3", "5_10", "7_1");
        int coin = GlobalManager.getCoin();
        int gem = GlobalManager.getGem();

        DailyTask.settlement(0, 6, 1, 1);
        Assert.Equal(1, PersistenceHelper.getTaskValue(1));
        Assert.Equal(6, PersistenceHelper.getTaskValue(5));
        Assert.True(PersistenceHelper.GetTaskCompleted(2));
        // The first settlement gives type 5 a value of 6 and completes task 2 at once, paying its
        // gem reward.
        Assert.Equal(gem + DailyTask.getRewardNumber(7, 1), GlobalManager.getGem());

        // Type 5 goes from 6 to 10 and only now is task 1 complete. The gems stay at one reward,
        // so task 2 is not paid twice.
        DailyTask.settlement(0, 4, 0, 1);
        Assert.False(PersistenceHelper.GetTaskCompleted(0));
        Assert.True(PersistenceHelper.GetTaskCompleted(1));
        Assert.Equal(coin + DailyTask.getRewardNumber(5, 10), GlobalManager.getCoin());
        Assert.Equal(gem + DailyTask.getRewardNumber(7, 1), GlobalManager.getGem());
    }

    [Fact]
    public void DailyRewardIsCollectedOnceADayInTurn()
    {
        TestGame.Fresh();
        UILabel coinLabel = new GameObject("Coin").AddComponent<UILabel>();
        new UpdateCoin(new[] { coinLabel });
        int coin = GlobalManager.getCoin();
        Assert.Equal(1, DailyReward.getDay());

        Assert.True(DailyReward.collect());
        // A second collect on the same day fails, and the day stays 1 until the saved date moves
        // back.
        Assert.False(DailyReward.collect());
        Assert.Equal(coin + 500, GlobalManager.getCoin());
        Assert.Equal((coin + 500).ToString(), coinLabel.text);
        Assert.Equal(1, DailyReward.getDay());

        PlayerPrefs.SetString("DailyRewardDate", Yesterday());
        Assert.Equal(2, DailyReward.getDay());
        Assert.True(DailyReward.collect());
        // The day 2 reward is expected to raise the player to level 2.
        Assert.Equal(2, GlobalManager.getPlayerLevel());

        // Day 3 pays the gems its sprite (zuanshi_100) names.
        PlayerPrefs.SetString("DailyRewardDate", Yesterday());
        Assert.True(DailyReward.collect());
        Assert.Equal(100, GlobalManager.getGem());

        // With seven days saved as collected, the next day starts again at day 1.
        PersistenceHelper.saveDailyReward("7");
        PlayerPrefs.SetString("DailyRewardDate", Yesterday());
        Assert.Equal(1, DailyReward.getDay());
    }

    [Fact]
    public void WatchedVideoPaysCoinsOrCountedGemsOnTheMainScreen()
    {
        TestGame.Boot();
        TestGame.Run(0.1f);
        int coin = GlobalManager.getCoin();
        int gem = GlobalManager.getGem();
        GameObject button = GameObject.Find("VideoButton");
        Assert.Equal(UIUtils.VideoRewardCoinAvailable, button.GetComponent<UISprite>().spriteName);
        try
        {
            button.SendMessage("OnClick");
            // The coin video pays 200 coins and leaves the rewarded count at 0. The gem video pays
            // 2 gems and counts once.
            Assert.Equal(coin + 200, GlobalManager.getCoin());
            Assert.Equal(0, GlobalManager.GetVideoAdAlreadyRewardedCount());
            Assert.True(MainScreen.videoRewardCompleted.active);

            RewardVideo.RewardType = 1;
            button.SendMessage("OnClick");
            Assert.Equal(gem + 2, GlobalManager.getGem());
            Assert.Equal(1, GlobalManager.GetVideoAdAlreadyRewardedCount());
        }
        finally
        {
            // RewardType is static and is not among the fields TestGame resets, so it is set back
            // to 2 for later tests.
            RewardVideo.RewardType = 2;
        }
    }
}
