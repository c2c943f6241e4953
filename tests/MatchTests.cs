/*
 * Plays whole matches on the headless engine: each test boots the game, loads a level's scene,
 * moves simulated time on with TestGame.Run, and then checks game state, scores, saved records and
 * the screens that come up. StartMatch gets a match running with no guide and, unless told
 * otherwise, no rating prompt. Player and Cars reach the player's car and the full car list
 * through objects in the scene. Kill ends a car with a 100000-point hit to the body. The last
 * tests skip the scene and build bare cars with Car and Setup, so that target choice can be
 * checked on its own.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// Key under which GameData keeps the player's score, as these tests read it.
    /// </summary>
    const string You = "You";

    /// <summary>From the start's main screen into a level's match, the mode's guide already seen.</summary>
    static void StartMatch(int levelNo, bool rated = true)
    {
        TestGame.Boot();
        for (int i = 0; i != 4; i++)
        {
            GlobalManager.SaveGuideKillCar(false);
        }
        if (rated)
        {
            PersistenceHelper.Rate();
        }
        GlobalManager.setLevelNo(levelNo);
        Application.LoadLevel(GlobalManager.getUnitySceneIndex() + 1);
        // Lets the scene's startup run before the test touches anything in it.
        TestGame.Run(0.2f);
    }

    static GameObject Player()
    {
        return GameObject.Find("CarCollections").GetComponent<StartGame>().selectedCar;
    }

    static List<GameObject> Cars()
    {
        return GameObject.Find("AICars").GetComponent<AICarsSetup>().getAllAICars();
    }

    static void Kill(GameObject car, GameObject killer)
    {
        car.GetComponent<GameCarFightData>().suffer(killer, Weapons.WeaponType.None, GameCarFightData.CarBody, 100000f, 1f);
    }

    static ShowSettlement Settlement()
    {
        // Gives null while no settlement screen exists, which the lost-duel test relies on.
        return (ShowSettlement)Object.FindObjectOfType(typeof(ShowSettlement));
    }

    [Fact]
    public void CombatEndsAtItsTimeWithARank()
    {
        StartMatch(1);
        // Level 1 has six cars, and the player's car is the last one in the list.
        Assert.Equal(6, Cars().Count);
        Assert.Same(Player(), Cars()[5]);
        // Stops one second short of 3 + 1 + Mode_CombatTime2 seconds, so the match must still be
        // on; the next two seconds go past that limit.
        TestGame.Run(3 + 1 + Mode.Mode_CombatTime2 - 1);
        Assert.False(GameData.GameOver);
        TestGame.Run(2);
        Assert.True(GameData.GameOver);
        Assert.Equal(0f, Time.timeScale);
        int rank = GameData.getPlayerRank();
        // The label is the rank followed by its word, so rank 2 reads "2" plus entry 1 of
        // UI_GAME_PlayerRankWord.
        Assert.Equal(rank + DocumentData.UI_GAME_PlayerRankWord[rank - 1], Settlement().rank.text);
    }

    [Fact]
    public void KingdomCupIsGeneratedSeizedAndDroppedOnTheOwnersDeath()
    {
        StartMatch(3);
        // Waits 0.3 s past KingCupPreTime so the cup has been made.
        TestGame.Run(DocumentData.KingCupPreTime + 0.3f);
        KingCup cup = KingCup.INSTANCE;
        Assert.True(KingCup.KingCupExits);
        // The cup's destination is one of the points of patrol path 0.
        Assert.Contains(cup.getKingCupInfo().mDestination, Scene.getScenePatrol(GlobalManager.getUnitySceneIndex(), 0));
        Assert.True(cup.trigger.collider.enabled);

        GameObject player = Player();
        // Putting the player on the cup lets it take the cup within 0.1 s, which counts one
        // seizure and pays the pick-up score.
        player.transform.position = cup.transform.position;
        TestGame.Run(0.1f);
        Assert.Same(player, cup.getOwner());
        Assert.Equal(1, LevelTaskData.SeizeKingCupTimes);
        Assert.Equal(DocumentData.Mode3_PickUpKingCupScore, GameData.getScoreNumber(You));

        // The cup must drop where its owner died; only x and z are checked, to 2 decimals, and its
        // trigger goes off.
        Vector3 death = player.transform.position;
        Kill(player, Cars()[0]);
        TestGame.Run(0.1f);
        Assert.Null(cup.getOwner());
        Assert.False(cup.trigger.collider.enabled);
        Assert.Equal(death.x, cup.transform.position.x, 2);
        Assert.Equal(death.z, cup.transform.position.z, 2);
    }

    [Fact]
    public void CupCarriedToItsDestinationScoresAndComesBack()
    {
        StartMatch(3);
        TestGame.Run(DocumentData.KingCupPreTime + 0.3f);
        KingCup cup = KingCup.INSTANCE;
        Vector3 birth = cup.transform.position;
        GameObject player = Player();
        player.transform.position = birth;
        TestGame.Run(0.1f);
        // Carrying the cup to its destination pays KingCupScore on top of the pick-up score, and
        // the cup goes back to where it was made with no owner.
        player.transform.position = cup.getKingCupInfo().mDestination;
        TestGame.Run(0.1f);
        Assert.Null(cup.getOwner());
        Assert.Equal(birth, cup.transform.position);
        Assert.Equal(1, LevelTaskData.KingCupArrivedTimes);
        Assert.Equal(DocumentData.Mode3_PickUpKingCupScore + DocumentData.KingCupScore, GameData.getScoreNumber(You));
    }

    [Fact]
    public void RaceFinishesAfterItsLapsWithThePlayersTime()
    {
        StartMatch(4);
        TestGame.Run(4.5f);
        GameObject player = Player();
        // The player is moved to every point of patrol path 0 from index 1 on; the race ends only
        // when it gets back to point 0.
        Vector3[] path = Scene.getScenePatrol(GlobalManager.getUnitySceneIndex(), 0);
        for (int i = 1; i != path.Length; i++)
        {
            player.transform.position = path[i];
            TestGame.Run(0.2f);
        }
        Assert.False(GameData.GameOver);
        player.transform.position = path[0];
        TestGame.Run(0.2f);
        Assert.True(GameData.GameOver);
        Assert.True(LevelTaskData.PlayerFinishRace);
        // The timer cut to whole seconds must match the task's game time, the level's best record
        // and the settlement text.
        int time = (int)Mode.INSTANCE.timer;
        Assert.Equal(time, LevelTaskData.GameTime);
        Assert.Equal(time, LevelData.GetBestPerformance(4));
        Assert.Equal(TelraLia.StringUtils.ConverToTime(time), Settlement().score.text);
    }

    [Fact]
    public void DuelIsWonWhenEveryComputerCarIsDeadAndPaysItsRewards()
    {
        StartMatch(7);
        TestGame.Run(1);
        DriverInfoDisplay driver = (DriverInfoDisplay)Object.FindObjectOfType(typeof(DriverInfoDisplay));
        // After being hidden and shown again, the driver panel must be back at full scale.
        driver.SetInVisible();
        driver.SetVisible();
        Assert.Equal(Vector3.one, driver.transform.localScale);
        GameObject player = Player();
        // Coins and gems are read before the kills so that the rewards can be checked as
        // differences.
        int coins = PersistenceHelper.getCoin();
        int gems = GlobalManager.getGem();
        foreach (GameObject car in Cars())
        {
            if (car != player)
            {
                Kill(car, player);
            }
        }
        TestGame.Run(0.2f);
        Assert.True(GameData.GameOver);
        Assert.NotNull(GameObject.Find("UISettlement(Clone)"));
        Assert.Equal("1st", Settlement().rank.text);
        // Level 7 pays 460 coins and 15 experience, 30 coins a kill and 30 experience for the first rank.
        Assert.Equal(coins + 460 + 3 * 30, PersistenceHelper.getCoin());
        // Worked example: 15 + 30 = 45 experience moves the player to level 2, leaving 45 −
        // LevelExperience[0]. No gems are paid.
        Assert.Equal(2, GlobalManager.getPlayerLevel());
        Assert.Equal(15 + 30 - PlayerCareer.LevelExperience[0], GlobalManager.GetPlayerEXP());
        Assert.Equal(gems, GlobalManager.getGem());
        Assert.Equal(1, LevelData.GetRank(7));
    }

    [Fact]
    public void DuelIsLostWhenThePlayerDiesAndTheRatePromptComesFirst()
    {
        // With no rating given, the rate prompt comes before any settlement, and the loss screen
        // appears only after its Close is clicked.
        StartMatch(7, false);
        TestGame.Run(1);
        Kill(Player(), Cars()[0]);
        TestGame.Run(0.2f);
        Assert.True(GameData.GameOver);
        Assert.Null(Settlement());
        GameObject.Find("RateContainer(Clone)/Close").SendMessage("OnClick");
        TestGame.Run(0.2f);
        Assert.Null(GameObject.Find("RateContainer(Clone)"));
        Assert.NotNull(GameObject.Find("UILossSettlement(Clone)"));
        Assert.Equal("4th", Settlement().rank.text);
        // Fourth place is both shown and saved for level 7.
        Assert.Equal(4, LevelData.GetRank(7));
    }

    [Fact]
    public void DamageLowersLifeAndScoresThenACrashCountsAndTheCarRespawns()
    {
        StartMatch(1);
        GameObject player = Player();
        GameObject enemy = Cars()[0];
        GameCarFightData data = enemy.GetComponent<GameCarFightData>();
        Vector3 home = enemy.transform.position;
        // Life lost is the hit divided by the car's armour: with an armour of 2, 30 points take 15
        // life and score (int)(15 × Score_DamageFactor).
        float damage = 30f / CarInfos.getCarArmor(data.AICarType);

        data.suffer(player, Weapons.WeaponType.None, GameCarFightData.CarBody, 30f, 1f);
        Assert.Equal(data.FullLife - damage, data.life, 3);
        Assert.Equal((int)(damage * DocumentData.Score_DamageFactor), GameData.getScoreNumber(You));

        // The kill counts for the player; the player's own death count stays 0.
        Kill(enemy, player);
        Assert.Equal(0f, data.life);
        Assert.Equal(1, GameData.getKillCount());
        Assert.Equal(1, LevelTaskData.CrashAnyCarNum);
        Assert.Equal(0, GameData.getDeadCount());

        // After RecoveryTime and 0.2 s more, the enemy is back at full life within 0.1 of where it
        // started.
        TestGame.Run(GameCarFightData.RecoveryTime + 0.2f);
        Assert.Equal(data.FullLife, data.life);
        Assert.True((enemy.transform.position - home).magnitude < 0.1f);
    }

    static void Touch(GameObject control, bool down)
    {
        // Presses or releases a control as a touch would: hoveredObject points at the control only
        // while it is held.
        UICamera.hoveredObject = down ? control : null;
        control.SendMessage("OnPress", down);
    }

    [Fact]
    public void DriveControlsMoveAndTurnThePlayersCar()
    {
        RuntimePlatform platform = Application.platform;
        // The test drives the car through the CtlUp and CtlLeft controls as on Android; finally
        // puts the platform back for the other tests.
        Application.platform = RuntimePlatform.Android;
        try
        {
            StartMatch(1);
            TestGame.Run(4f);
            Transform car = Player().transform;
            Vector3 start = car.position;
            float heading = car.eulerAngles.y;
            GameObject up = GameObject.Find("CtlUp");
            Touch(up, true);
            TestGame.Run(1f);
            // One second of throttle must move the car more than 1 unit along its heading and keep
            // the heading to within 1 decimal.
            Assert.True(Vector3.Dot(car.position - start, car.forward) > 1f);
            Assert.Equal(heading, car.eulerAngles.y, 1);

            GameObject left = GameObject.Find("CtlLeft");
            // Steering goes through the second hover slot because CtlUp is still held.
            UICamera.hoveredObject2 = left;
            left.SendMessage("OnPress", true);
            TestGame.Run(0.5f);
            Assert.NotEqual(heading, car.eulerAngles.y, 1);
            UICamera.hoveredObject2 = null;
            left.SendMessage("OnPress", false);
            Touch(up, false);
        }
        finally
        {
            Application.platform = platform;
        }
    }

    [Fact]
    public void KillCarGuideEndsWhenThePlayerRamsTheMarkedCarToDeath()
    {
        // Without StartMatch the kill-car guide is still unseen, so level 1 opens with it.
        TestGame.Boot();
        GlobalManager.setLevelNo(1);
        Application.LoadLevel(GlobalManager.getUnitySceneIndex() + 1);
        TestGame.Run(0.2f);
        GameObject.Find("GuideNext").SendMessage("OnClick");
        // The marker over the car stays hidden once hidden.
        NGUI3DWidget tag = ((GuideKillCar)Object.FindObjectOfType(typeof(GuideKillCar))).targetTag;
        TestGame.Run(TestGame.FrameTime);
        tag.SetInVisible();
        TestGame.Run(TestGame.FrameTime);
        Assert.Equal(Vector3.zero, tag.transform.localScale);
        GameObject player = Player();
        GameObject marked = Cars()[0];
        // The guide keeps the second computer car inactive until the guide ends.
        Assert.False(Cars()[1].activeSelf);
        GameCarFightData data = player.GetComponent<GameCarFightData>();
        float life = data.life;

        // The cars crash: each loses the other's attack over its own armour.
        player.transform.position = marked.transform.TransformPoint(0, 0, 3);
        TestGame.Run(0.1f);
        Assert.Equal(0f, marked.GetComponent<GameCarFightData>().life);
        Assert.Equal(life - 15f / CarInfos.getCarArmor(data.AICarType), data.life, 3);

        // 2.5 s after the kill the guide is gone, its flag is cleared, the other car is active and
        // the pause button exists.
        TestGame.Run(2.5f);
        Assert.Null(GameObject.Find("GuideKillCar(Clone)"));
        Assert.False(GlobalManager.GetGuideKillCar());
        Assert.True(Cars()[1].activeSelf);
        Assert.True(GameObject.Find("PauseButton") != null);
        // The score shows only its own digits, as in a match without the guide.
        string score = "";
        foreach (UILabel digit in ((RankSetup)Object.FindObjectOfType(typeof(RankSetup))).playerScore)
        {
            // Each active label is put in front of the text so far, so active labels "5" then "2"
            // give "25".
            score = digit.gameObject.activeSelf ? digit.text + score : score;
        }
        Assert.Equal(GameData.getScoreNumber(CarInfos.getPlayerDriverName()).ToString(), score);
    }

    [Fact]
    public void BackKeyPausesTheMatchAndResumesIt()
    {
        StartMatch(1);
        GameObject pause = GameObject.Find("GameScreen").GetComponent<GameScreen>().pause;
        // The first press of Escape pauses (pause panel shown, timeScale 0) and the second
        // resumes. Each press is held one frame and released one frame.
        for (int i = 0; i != 2; i++)
        {
            EngineHost.SetKey(KeyCode.Escape, true);
            TestGame.Run(TestGame.FrameTime);
            EngineHost.SetKey(KeyCode.Escape, false);
            TestGame.Run(TestGame.FrameTime);
            Assert.Equal(i == 0, pause.activeSelf);
            Assert.Equal(i == 0 ? 0f : 1f, Time.timeScale);
        }
    }

    static GameCarFight Car(int driverNo, Vector3 position)
    {
        // Every test car is made from car prefab 1; only driverNo differs, and 0 is the player in
        // the duel test.
        GameObject car = Object.Instantiate(PrefabSources.GetCarPrefab(1), position, Quaternion.identity) as GameObject;
        car.GetComponent<GameCarFightData>().AICarType = 1;
        car.GetComponent<GameCarFightData>().driverNo = driverNo;
        return car.GetComponent<GameCarFight>();
    }

    /// <summary>
    /// Gives each car the full list, itself included, then runs one frame so the setup takes
    /// effect.
    /// </summary>
    static void Setup(params GameCarFight[] cars)
    {
        List<GameObject> all = new List<GameObject>();
        foreach (GameCarFight car in cars)
        {
            all.Add(car.gameObject);
        }
        foreach (GameCarFight car in cars)
        {
            car.setup(all);
        }
        TestGame.Run(TestGame.FrameTime);
    }

    [Fact]
    public void TargetIsALiveCarAheadNearestFirstAndAnyOfTheNearOnes()
    {
        TestGame.Fresh();
        GlobalManager.setLevelNo(1);
        GameCarFight chooser = Car(1, Vector3.zero);
        GameCarFight near = Car(2, new Vector3(0, 0, 10));
        GameCarFight near2 = Car(3, new Vector3(5, 0, 10));
        GameCarFight far = Car(4, new Vector3(0, 0, 50));
        GameCarFight behind = Car(5, new Vector3(0, 0, -10));
        Setup(chooser, near, near2, far, behind);

        // Over 50 picks only the two near cars ahead are chosen, and both of them come up; the far
        // car and the one behind never do.
        HashSet<Transform> chosen = new HashSet<Transform>();
        for (int i = 0; i != 50; i++)
        {
            chosen.Add(chooser.findTarget());
        }
        Assert.Equal(new HashSet<Transform> { near.transform, near2.transform }, chosen);

        near.GetComponent<GameCarFightData>().life = 0;
        near2.GetComponent<GameCarFightData>().life = 0;
        // Once both near cars are dead, the far car ahead is chosen.
        Assert.Same(far.transform, chooser.findTarget());

        // Ahead is as the chooser stands, away from the arena's middle too.
        GameCarFight away = Car(1, new Vector3(0, 0, 100));
        GameCarFight aheadOfIt = Car(2, new Vector3(0, 0, 110));
        GameCarFight behindIt = Car(3, new Vector3(0, 0, 90));
        Setup(away, aheadOfIt, behindIt);
        for (int i = 0; i != 20; i++)
        {
            Assert.Same(aheadOfIt.transform, away.findTarget());
        }
    }

    [Fact]
    public void DuelHuntersGoForThePlayerWhereverItIs()
    {
        TestGame.Fresh();
        GlobalManager.setLevelNo(7);
        GameCarFight hunter = Car(1, Vector3.zero);
        GameCarFight near = Car(2, new Vector3(0, 0, 10));
        GameCarFight player = Car(0, new Vector3(0, 0, -60));
        Setup(hunter, near, player);
        // In level 7 the hunter chooses the player 60 units behind it over a car 10 units ahead.
        Assert.Same(player.transform, hunter.findTarget());
    }
}
