/*
 * Checks a first start and the rules for saved progress. These are level results and the unlocks
 * they give, experience carried across levels, car display order and unlock levels, the time text,
 * and where the chase camera sits.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartShowsLevelOneNoExperienceItsCoinsAndTheFirstGameGuide()
    {
        TestGame.Boot();
        TestGame.Run(0.2f);
        // A fresh player is level 1 with no experience, so the XP object is absent; 5000 coins and
        // 0 gems are shown, and the first-game guide waits at its start button step.
        Assert.Equal("1", GameObject.Find("PlayerInfo/Level").GetComponent<UILabel>().text);
        Assert.Equal(0, GlobalManager.GetPlayerEXP());
        Assert.Null(GameObject.Find("PlayerInfo/XP"));
        Assert.Equal("5000", GameObject.Find("Top/Coin").GetComponent<UILabel>().text);
        Assert.Equal("0", GameObject.Find("Top/Gem").GetComponent<UILabel>().text);
        Assert.Equal(GuideController.FirstGameStep1SartButton, GlobalManager.GetGuideFirstGameStep());
        Assert.True(GameObject.Find("GuideFirstGameStep1(Clone)") != null);
    }

    [Fact]
    public void LevelResultIsSavedAndTopThreeUnlocksTheNextLevel()
    {
        TestGame.Fresh();
        Assert.Equal(1, LevelData.GetUnlockLevel());

        // Rank 4 leaves level 2 locked and rank 2 unlocks it. The best score stays 300 after the
        // later 100 and, like the unlock, survives Restart.
        LevelData.RecordBestPerformance(1, 4, 300);
        Assert.Equal(1, LevelData.GetUnlockLevel());
        LevelData.RecordBestPerformance(1, 2, 100);
        Assert.Equal(2, LevelData.GetUnlockLevel());

        TestGame.Restart();
        Assert.Equal(2, LevelData.GetRank(1));
        Assert.Equal(300, LevelData.GetBestPerformance(1));
        Assert.Equal(2, LevelData.GetUnlockLevel());
    }

    [Fact]
    public void RaceLevelKeepsTheLowestTime()
    {
        TestGame.Fresh();
        // On race level 4 the lower time counts, so 95 is kept over 120.
        LevelData.RecordBestPerformance(4, 1, 95);
        LevelData.RecordBestPerformance(4, 1, 120);
        Assert.Equal(95, LevelData.GetBestPerformance(4));
    }

    [Fact]
    public void ExperienceCarriesOverIntoTheNextLevel()
    {
        TestGame.Fresh();
        int level;
        // LevelExperience[0] + 5 points complete level 1 and carry 5 over into level 2.
        int exp = PersistenceHelper.addPlayerExperince(PlayerCareer.LevelExperience[0] + 5, out level, true);
        Assert.Equal(2, level);
        Assert.Equal(5, exp);
        Assert.Equal(2, PersistenceHelper.getPlayerLevel());
    }

    [Fact]
    public void ExperienceStopsAtTheTopLevel()
    {
        TestGame.Fresh();
        int level;
        // Ten million points stop at the top level, with the experience capped at that level's
        // table value.
        int exp = PersistenceHelper.addPlayerExperince(10000000, out level, true);
        Assert.Equal(PlayerCareer.LevelExperience.Length, level);
        Assert.Equal(PlayerCareer.LevelExperience[level - 1], exp);
    }

    [Fact]
    public void CarsShowInDisplayOrderAndUnlockByPlayerLevel()
    {
        TestGame.Fresh();
        int first = CarInfos.TransformDisplayOrderToCarType(1);
        Assert.Equal(1, CarInfos.TransformCarTypeToDisplayOrder(first));
        // A display order with no car gives -1.
        Assert.Equal(-1, CarInfos.TransformDisplayOrderToCarType(99));
        Assert.False(CarInfos.isCarUnlock(CarInfos.CarTypeBettle1, CarInfos.getCarUnlockPlayerLevel(CarInfos.CarTypeBettle1) - 1));
        Assert.True(CarInfos.isCarUnlock(CarInfos.CarTypeBettle1, CarInfos.getCarUnlockPlayerLevel(CarInfos.CarTypeBettle1)));
    }

    [Fact]
    public void TimeTextHasMinutesAndSeconds()
    {
        // 125 seconds are 2 minutes and 5 seconds.
        Assert.Equal("02:05", TelraLia.StringUtils.ConverToTime(125));
        Assert.Equal("00:59", TelraLia.StringUtils.ConverToTime(59));
    }

    [Fact]
    public void ChaseCameraGoesBehindTheCar()
    {
        TestGame.Fresh();
        CarCameras cameras = new GameObject("Camera").AddComponent<CarCameras>();
        cameras.distance = 10;
        cameras.height = 0;
        cameras.heightDamping = 1000;
        GameObject car = new GameObject("Car");
        // Car and camera both face yaw 90, along +x, so 10 units behind the car is x = -10, z = 0.
        car.transform.eulerAngles = new Vector3(0, 90, 0);
        cameras.transform.eulerAngles = new Vector3(0, 90, 0);
        CarCameraFSM fsm = new CarCameraFSM(cameras);
        fsm.setTarget(car.transform);
        fsm.setCamera(cameras.transform);
        fsm.update();
        Vector3 position = cameras.transform.position;
        Assert.Equal(-10, position.x, 2);
        Assert.Equal(0, position.z, 2);
    }
}
