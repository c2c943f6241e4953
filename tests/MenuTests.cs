/*
 * Drives the main menu as a player would: it finds objects by name, sends them OnClick or the
 * Escape key, and runs frames so the screens update. It then checks both what is on screen and the
 * saved progress behind it. Each test starts from Boot, which wipes state through TestGame and
 * lets a callback edit saved progress before the start object reads it. The coin figures rest on a
 * fresh start holding 5000 coins and no gems, as StartTests checks.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>The main screen from a fresh start; prepare may change the saved progress first.</summary>
    private static void Boot(Action prepare)
    {
        // Fresh runs first because it clears saved progress. The prepare callback runs after it
        // and before Startup exists, so its changes are what the game reads. The 0.2 s run is six
        // frames of 1/30 s, which lets the main screen build.
        TestGame.Fresh();
        if (prepare != null)
        {
            prepare();
        }
        new GameObject("Start").AddComponent<Startup>();
        TestGame.Run(0.2f);
    }

    private static void Click(string name)
    {
        // The assert names the missing object in its failure message. The 0.1 s run afterwards
        // (three frames) lets the screen react before the next step.
        GameObject button = GameObject.Find(name);
        Assert.True(button != null, name + " is not on screen");
        button.SendMessage("OnClick");
        TestGame.Run(0.1f);
    }

    private static void Back()
    {
        // Escape is held for one frame and released for another, so the game sees a single press
        // and the next Back counts as a new press.
        EngineHost.SetKey(KeyCode.Escape, true);
        TestGame.Run(TestGame.FrameTime);
        EngineHost.SetKey(KeyCode.Escape, false);
        TestGame.Run(TestGame.FrameTime);
    }

    private static string Text(string name)
    {
        // Find returns null when the object is absent, so this throws NullReferenceException
        // instead of failing an assert.
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    private static void BuyNextCar()
    {
        Click("GarageButton");
        Click("NextCar");
        Click("UnlockButton");
        Click("PurchaseOk");
    }

    private static void AssertSteps(string bar, int steps, int total)
    {
        // The label reads "steps/total", for example "2/5" for step 2 of 5.
        Assert.Equal(steps + "/" + total, Text("Garage/Bars/" + bar + "/Steps"));
    }

    [Fact]
    public void GarageShowsEachCarsBarsAndItsSelectOrLockPanel()
    {
        int second = CarInfos.TransformDisplayOrderToCarType(2);
        int third = CarInfos.TransformDisplayOrderToCarType(3);
        // Only the second car in display order is marked unlocked before the start.
        Boot(() => PersistenceHelper.savePlayerUnlockState(second, true));
        Click("GarageButton");
        // On the first car there is no arrow back and no Select panel.
        Assert.Null(GameObject.Find("PreCar"));
        Assert.Null(GameObject.Find("Panels/Select"));
        Click("NextCar");
        AssertSteps("Speed", CarInfos.getCarSpeedStep(second), CarInfos.getCarSpeedTotalSteps(second));
        AssertSteps("Life", CarInfos.getCarLifeStep(second), CarInfos.getCarLifeTotalSteps(second));
        AssertSteps("Attack", CarInfos.getCarAttackStep(second), CarInfos.getCarAttackTotalSteps(second));
        // The second car is already unlocked, so it shows no unlock button.
        Assert.Null(GameObject.Find("UnlockButton"));

        Click("NextCar");
        AssertSteps("Speed", CarInfos.getCarSpeedStep(third), CarInfos.getCarSpeedTotalSteps(third));
        // The third car is locked, and its label shows the player level that unlocks it.
        Assert.Equal(CarInfos.getCarUnlockPlayerLevel(third).ToString(), Text("LockLevelLabel"));
        Assert.Null(GameObject.Find("Panels/Select"));

        Click("PreCar");
        Click("Panels/Select");
        // Selecting saves this car type as the player's car, after which neither a Select panel
        // nor a lock label shows.
        Assert.Equal(second, PersistenceHelper.GetCarType());
        Assert.Null(GameObject.Find("Panels/Select"));
        Assert.Null(GameObject.Find("LockLevelLabel"));

        // Left at the last car, the garage opens again at the player's car with both arrows.
        while (GameObject.Find("NextCar") != null)
        {
            Click("NextCar");
        }
        Click("GarageBack");
        Click("GarageButton");
        Assert.NotNull(GameObject.Find("NextCar"));
        Assert.NotNull(GameObject.Find("PreCar"));
    }

    [Fact]
    public void CarIsBoughtWithEnoughCoinsAndBecomesThePlayers()
    {
        Boot(null);
        int carType = CarInfos.TransformDisplayOrderToCarType(2);
        BuyNextCar();
        Assert.True(CarInfos.ownCar(carType));
        // The balance, its label and the stored coins all drop from 5000 by exactly this car's
        // unlock price.
        int coins = 5000 - CarInfos.getCarUnlockCoinNum(carType);
        Assert.Equal(coins, GlobalManager.getCoin());
        Assert.Equal(coins.ToString(), Text("Coin"));
        Assert.Equal(carType, PersistenceHelper.GetCarType());

        // Spending 4000 first leaves 1000 coins, which the test expects to fall short. The car
        // stays unowned, the balance is unchanged and the coin list opens instead.
        Boot(() => PersistenceHelper.costCoin(4000));
        BuyNextCar();
        Assert.False(CarInfos.ownCar(carType));
        Assert.Equal(1000, GlobalManager.getCoin());
        Assert.NotNull(GameObject.Find("CoinList"));
    }

    [Fact]
    public void UpgradeBuysOneSpeedStepOfThePlayersCar()
    {
        int carType = CarInfos.TransformDisplayOrderToCarType(2);
        Boot(() =>
        {
            CarInfos.ownCar(carType);
            CarInfos.saveCar(carType, true);
            PersistenceHelper.SaveCarType(carType);
        });
        int step = CarInfos.getCarSpeedStep(carType);
        int cost = CarInfos.GetUpgradeCarSpeedCost(carType);
        Click("GarageButton");
        Click("SpeedUp");
        Click("PurchaseOk");
        // One confirmed upgrade adds exactly one speed step and costs the price read before
        // buying.
        Assert.Equal(step + 1, PersistenceHelper.getPlayerCarSpeed(carType));
        Assert.Equal(5000 - cost, GlobalManager.getCoin());
        Assert.Null(GameObject.Find("SpeedUp"));
    }

    [Fact]
    public void PropIsBoughtAndEquipped()
    {
        const int prop = 21;
        // The prop becomes available by raising the player level to its unlock level.
        Boot(() => PersistenceHelper.savePlayerLevel(PropInfo.getPropUnlockPlayerLevel(prop)));
        Click("GarageButton");
        Click("Prop" + prop);
        Click("PropCoinBuy");
        Click("PurchaseOk");
        Assert.True(GlobalManager.getPropState(prop));
        Assert.Equal(5000 - PropInfo.getPropCoinPrice(prop), GlobalManager.getCoin());
        // Buying also equips the prop: it is saved as the prop type, set on the car setup, and the
        // Equipped marker moves under the prop's button.
        Assert.Equal(prop, PersistenceHelper.GetPropType());
        Assert.Equal(prop, GlobalManager.getPlayerCarSetupProperties().decorationType);
        Assert.Equal("Prop" + prop, GameObject.Find("Equipped").transform.parent.name);
    }

    [Fact]
    public void ShopSellsCoinsForGemsAndBillingNeverPays()
    {
        // The test grants exactly the gems the first coin pack costs, so one trade brings the gems
        // back to 0.
        Boot(() => GlobalManager.addGem(PlayerCareer.ShopPurchaseGem[0]));
        Click("ShopButton");
        Click("Coin0");
        Click("CoinOk");
        Assert.Equal(5000 + PlayerCareer.ShopPurchaseCoin[0], GlobalManager.getCoin());
        Assert.Equal(0, GlobalManager.getGem());
        Assert.Equal((5000 + PlayerCareer.ShopPurchaseCoin[0]).ToString(), Text("Coin"));

        // With no gems left, a second trade must leave the coins where they were.
        Click("Coin0");
        Click("CoinOk");
        Assert.Equal(5000 + PlayerCareer.ShopPurchaseCoin[0], GlobalManager.getCoin());
        Click("Gem0");
        Assert.Equal(0, GlobalManager.getGem());
    }

    [Fact]
    public void LockedLevelCannotBeChosenAndTheChosenOneStarts()
    {
        Boot(null);
        Click("StartButton");
        // Level 2 starts locked, so choosing it leaves the selection on level 1.
        Click("Level2");
        Assert.Equal(1, MainUIController.Start_LevelTransIndex + 1);

        // Rank 1 on level 1 is within the top three, which unlocks level 2.
        LevelData.RecordBestPerformance(1, 1, 100);
        Click("Level2");
        Assert.Equal(2, MainUIController.Start_LevelTransIndex + 1);
        Click("Play");
        Assert.Equal(2, GlobalManager.getLevelNo());
        Assert.Equal(GlobalManager.getUnitySceneIndex() + 1, Application.loadedLevel);
    }

    [Fact]
    public void MusicSettingSurvivesARestart()
    {
        Boot(null);
        bool music = GlobalManager.getSettingMusicState();
        Click("SettingButton");
        Assert.Equal(music, GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
        Click("MusicButton");
        Assert.Equal(!music, GlobalManager.getSettingMusicState());
        Assert.Equal(!music, GameObject.Find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
        // Restart keeps saved progress but rebuilds everything else, so the toggled state must
        // come from storage.
        TestGame.Restart();
        Assert.Equal(!music, GlobalManager.getSettingMusicState());
    }

    [Fact]
    public void BackKeyClosesTheOpenDialogThenAsksToQuit()
    {
        // After the first game the offer's dialog opens by itself.
        Boot(() =>
        {
            PersistenceHelper.SaveGuideFirstGameState(false);
            GlobalManager.SaveGuideFirstGameState(false);
        });
        // Each Back closes only the top layer: first the offer dialog, then settings, then the
        // purchase dialog while the garage stays open, then the garage.
        Back();
        Assert.Null(GameObject.Find("LTOClose"));
        Click("SettingButton");
        Back();
        Assert.Null(GameObject.Find("CloseSetting"));
        Click("GarageButton");
        Click("NextCar");
        Click("UnlockButton");
        Back();
        Assert.Null(GameObject.Find("PurchaseOk"));
        Assert.True(GameObject.Find("GarageBack") != null);
        Back();
        Click("ViewButton");
        // Back from the view screen returns to the main screen without the exit dialog. Only a
        // further Back there opens it.
        Back();
        Assert.True(GameObject.Find("ViewButton") != null);
        Assert.Null(GameObject.Find("ExitGame(Clone)"));
        Back();
        Click("Quit");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void LimitedTimeOfferShowsItsTimeLeftAndEndsAtItsDeadline()
    {
        // The offer's start is saved 47 hours ago. The expected 3590 to 3600 seconds left means
        // one hour remains of 48, with 10 seconds of margin for the start-up.
        Boot(() => PersistenceHelper.SaveLimitedTimeOfferDate(DateTime.Now.AddHours(-47).ToString()));
        TimeSpan left = TimeSpan.Parse(Text("LTOButtonTime"));
        Assert.InRange(left.TotalSeconds, 3590, 3600);

        // At 49 hours the deadline has passed, so the timer is gone and the offer is saved as
        // ended.
        Boot(() => PersistenceHelper.SaveLimitedTimeOfferDate(DateTime.Now.AddHours(-49).ToString()));
        Assert.Null(GameObject.Find("LTOButtonTime"));
        Assert.False(PersistenceHelper.GetLimitedTimeOfferState());
    }

    [Fact]
    public void PurchaseGuideWalksFromTheGarageToAnUpgradeAndEnds()
    {
        Boot(() =>
        {
            PersistenceHelper.SaveGuideFirstGameState(false);
            GlobalManager.SaveGuideFirstGameState(false);
        });
        foreach (string button in new string[] { "GarageButton", "NextCar", "UnlockButton", "PurchaseOk", "SpeedUp", "PurchaseOk" })
        {
            Click(button);
        }
        Assert.Equal(GuideController.PurchaseStep7Back, GuideController.PurchaseStep);
        Click("GarageBack");
        // Leaving the garage at the last guide step ends the purchase guide: its saved flag clears
        // and no guide objects remain.
        Assert.False(PersistenceHelper.GetGuidePurchaseCar());
        Assert.Null(GameObject.Find("GuideWrapper"));
        Assert.Null(GameObject.Find("GuideFirstGameStep1(Clone)"));
    }
}
