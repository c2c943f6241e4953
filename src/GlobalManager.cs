/*
 * Keeps the player's session in static fields: coin and gem totals, experience and level, tutorial
 * guide flags, settings, the chosen level with its derived scene and mode indices, prop unlock
 * flags and the daily video-reward count. init loads most of these from PersistenceHelper and must
 * run before the getters, which otherwise return the field initial values. Most setters update the
 * field and then persist it; setCoin, setGem, both first-game guide setters and the purchase-begin
 * setter change memory only. Prop flags load lazily on first access.
 */
using System;
using UnityEngine;

public static class GlobalManager {

    /// <summary>
    /// One slot per prop type 1..21, at index type − 1; null until getPropUnlocked first runs.
    /// </summary>
    private static bool[] PropUnlocked;

    private static bool[] getPropUnlocked() {

        if (PropUnlocked == null) {

            // Only the types listed below are read from preferences; every other slot stays false
            // until savePropState sets it.
            PropUnlocked = new bool[21];

            initProp(3);
            initProp(15);
            initProp(16);
            initProp(14);
            initProp(19);
            initProp(13);
            initProp(12);
            initProp(1);
            initProp(10);
            initProp(11);
            initProp(4);
            initProp(20);
            initProp(21);
        }

        return PropUnlocked;
    }

    /// <summary>
    /// Preference key for each prop type at index type − 1; its 21 entries line up with the
    /// PropUnlocked slots.
    /// </summary>
    private static readonly string[] PropStateKeyName = {
        "Spine_State",
        "NONE",
        "Destroyer_State",
        "PUSHLift_State",
        "Spike_State",
        "NONE",
        "NONE",
        "NONE",
        "NONE",
        "Punk_State",
        "Thick_State",
        "Shovel_State",
        "PUSH_State",
        "Saw_State",
        "BigSaw_State",
        "SawWing_State",
        "NONE",
        "NONE",
        "Saw Wing2_State",
        "Push 2_State",
        "Bumper2_State"
    };

    //can also be used as enter amount for tutorial
    private static int Coin = 88888;
    /// <summary>
    /// These starting values, like LevelNo's, last only until init replaces them with stored data.
    /// </summary>
    private static int Gem = 99999;

    private static int LevelNo = 7;

    public static void addCoin(int increment) {
        addCoin(increment, true);
    }

    /// <summary>
    /// Adds to the in-memory total and passes the same increment to PersistenceHelper, so both
    /// change together. flush is handed on unchanged, and the one-argument overload always passes
    /// true.
    /// </summary>
    public static void addCoin(int increment, bool flush) {

        Coin += increment;

        PersistenceHelper.addCoin(increment, flush);
    }

    public static void addGem(int increment) {
        addGem(increment, true);
    }

    public static void addGem(int increment, bool flush) {

        Gem += increment;

        PersistenceHelper.addGem(increment, flush);
    }

    /// <summary>
    /// init loads GuideFirstGame, GuidePurchaseCar and the four in-game guide flags. setLevelNo
    /// derives GuideInGame from the flag of the current mode, and the step and purchase-begin
    /// fields live only in memory.
    /// </summary>
    private static bool GuideFirstGame = false;
    private static int GuideFirstGameStep = 0;

    private static bool GuidePurchaseCar = false;
    private static bool GuidePurchaseCarBegin = false;

    private static bool GuideKillCar = false;
    private static bool GuideKingCup = false;
    private static bool GuideRace = false;
    private static bool GuideInGame = false;
    private static bool GuideDeath = false;


    public static int addPlayerEXP(int increment) {
        return addPlayerEXP(increment, true);
    }

    /// <summary>
    /// PersistenceHelper adds the increment, returns the new total and writes the resulting level
    /// into PlayerLevel through the out parameter, so both fields mirror the stored values.
    /// </summary>
    public static int addPlayerEXP(int increment, bool flush) {
        EXP = PersistenceHelper.addPlayerExperince(increment, out PlayerLevel, flush);
        return EXP;
    }


    /// <summary>
    /// Changes only the in-memory total; nothing is persisted.
    /// </summary>
    public static void setCoin(int value) {
        Coin = value;
    }

    private static bool LowDevice = false;
    private static bool HighDevice = false;




    public static int GetScreenWidth() {
        return Screen.width;
    }

    public static bool isSmallScreenDevice() {
        return LowDevice;
    }

    public static bool isHighScreenDevice() {
        return HighDevice;
    }

    /// <summary>
    /// Caps the AI count at 2 on low-memory devices and 5 otherwise, and never above the first
    /// entry of the current level's AI car list. Example: a normal device on a level whose list
    /// starts with 3 gets 3.
    /// </summary>
    public static int getMaxAICarNumber() {

        int tarNumber = (isSmallScreenDevice()) ? 2 : 5;

        int[] aiCars = LevelDataContainer.getAICars(LevelNo);

        return Mathf.Min(tarNumber, aiCars[0]);
    }

    public static void init() {

        // systemMemorySize is in megabytes. Below 500 counts as low and 900 or more as high, so
        // values in between leave both flags false.
        LowDevice = SystemInfo.systemMemorySize < 500;

        HighDevice = SystemInfo.systemMemorySize >= 900;

        // A true value already set in memory is kept; the stored state is read only while the flag
        // is false.
        if (!GuideFirstGame) {
            GuideFirstGame = PersistenceHelper.GetGuideFirstGameState();
        }

        GuidePurchaseCar = PersistenceHelper.GetGuidePurchaseCar();


        GuideKillCar = PersistenceHelper.GetGuideKillCar();

        GuideKingCup = PersistenceHelper.GetGuideKingCup();

        GuideRace = PersistenceHelper.GetGuideRace();

        GuideDeath = PersistenceHelper.GetGuideDeath();

        Coin = PersistenceHelper.getCoin();
        Gem = PersistenceHelper.getGem();

        EXP = PersistenceHelper.getPlayerExperience();

        PlayerLevel = PersistenceHelper.getPlayerLevel();

        SettingSoundState = PersistenceHelper.getSettingSoundState();
        SettingMusicState = PersistenceHelper.getSettingMusicState();
        SettingNotificationState = PersistenceHelper.getSettingNotificationState();

        // Runs last so that the GuideInGame flag it derives uses the guide flags loaded above.
        setLevelNo(1);

    }

    public static int getCoin() {
        return Coin;
    }


    public static bool getPropState(int type) {
        bool[] unlocked = getPropUnlocked();

        return unlocked[(type - 1)];
    }

    /// <summary>
    /// Loads the flags first if needed, then updates memory and stores the state under the type's
    /// PropStateKeyName key.
    /// </summary>
    public static void savePropState(int type, bool state) {
        var unlocked = getPropUnlocked();
        unlocked[type - 1] = state;

        savePropStateToPreference(type, state);
    }
    
    private static bool getPropStateFromPreference(int type) {
        return PersistenceHelper.getPropState(PropStateKeyName[(type - 1)]);
    }
    
    private static void savePropStateToPreference(int type, bool state) {
        PersistenceHelper.savePropState(PropStateKeyName[(type - 1)], state);
               
    }
    
    private static void initProp(int type) {
        PropUnlocked[type - 1] = getPropStateFromPreference(type);
    }

    public static bool GetGuideFirstGameState() {
        return GuideFirstGame;
    }

    public static int GetGuideFirstGameStep() {
        return GuideFirstGameStep;
    }

    public static void SetGuideFirstGameStep(int step) {
        GuideFirstGameStep = step;
    }

    public static void SetGuideFirstGameState(bool state) {
        GuideFirstGame = state;
    }


    public static bool GetGuidePurchaseCarState() {
        return GuidePurchaseCar;
    }

    public static void SetGuidePurchaseCarState(bool state) {
        GuidePurchaseCar = state;
    }

    public static bool GetGuidePurchaseCarBeginState()
    {
        return GuidePurchaseCarBegin;
    }

    public static void SetGuidePurchaseCarBeginState(bool state)
    {
        GuidePurchaseCarBegin = state;
    }

    /// <summary>
    /// Same effect as SetGuideFirstGameState: only the in-memory flag changes.
    /// </summary>
    public static void SaveGuideFirstGameState(bool state) {
        GuideFirstGame = state;
    }


    public static void SaveGuidePurchaseCarState(bool state) {
        GuidePurchaseCar = state;
        PersistenceHelper.SaveGuidePurchaseCar(state);
    }

    public static bool GetGuideInGame() {
        return GuideInGame;
    }

    public static bool GetGuideKillCar() {
        return GuideKillCar;
    }

    public static bool GetGuideKingCup() {
        return GuideKingCup;
    }

    public static bool GetGuideRace() {
        return GuideRace;
    }

    public static bool GetGuideDeath() {
        return GuideDeath;
    }

    /// <summary>
    /// Always copies state into GuideInGame, then updates and persists only the first guide flag
    /// still true, checked in the order kill car, king cup, race, death. Example: with the kill-car
    /// flag false and the king-cup flag true, only the king-cup flag takes state.
    /// </summary>
    public static void SaveGuideKillCar(bool state) {
        GuideInGame = state;
        if (GuideKillCar) {
            GuideKillCar = state;
            PersistenceHelper.SaveGuideKillCar(state);
        } else if (GuideKingCup) {
            GuideKingCup = state;
            PersistenceHelper.SaveGuideKingCup(state);
        } else if (GuideRace) {
            GuideRace = state;
            PersistenceHelper.SaveGuideRace(state);
        } else if (GuideDeath) {
            GuideDeath = state;
            PersistenceHelper.SaveGuideDeath(state);
        }
    }

    public static void setGem(int value) {
        Gem = value;
    }

    public static int getGem() {
        return Gem;
    }

    /// <summary>
    /// The level number selects the scene and mode through LevelDataContainer, and the scene index
    /// is then converted into its Unity and display forms.
    /// </summary>
    public static void setLevelNo(int levelNo) {
        LevelNo = levelNo;
    
        GameSceneIndex = LevelDataContainer.getSceneIndex(levelNo);

        UnitySceneIndex = Scene.TransforUnityScene(GameSceneIndex);

        DisplaySceneIndex = Scene.SceneDisplayIndex(GameSceneIndex);

        GameModeIndex = LevelDataContainer.getModeIndex(levelNo);

        // Reset first, so any mode outside the four checked leaves no in-game guide active.
        GuideInGame = false;

        if (GameModeIndex == Mode.Mode_Combat)
        {
            GuideInGame = GuideKillCar;
        }
        else if (GameModeIndex == Mode.Mode_Cup)
        {
            GuideInGame = GuideKingCup;
        }
        else if (GameModeIndex == Mode.Mode_Race)
        {
            GuideInGame = GuideRace;
        }
        else if (GameModeIndex == Mode.Mode_Death)
        {
            GuideInGame = GuideDeath;
        }
    }

    /// <summary>
    /// Defaults used until setLevelNo runs from init.
    /// </summary>
    static int GameModeIndex = 0;

    static int UnitySceneIndex = 2;

    static int GameSceneIndex = 10;

    static int DisplaySceneIndex = 2;

    public static int getLevelNo() {
        return LevelNo;
    }

    private static int PlayerLevel = DocumentData.DefaultPlayerLevel;


    public static int getPlayerLevel() {
        return PlayerLevel;
    }

    private static int EXP = 1;

    public static int GetPlayerEXP() {
        return EXP;
    }


    private static bool SettingSoundState = false;

    public static bool getSettingSoundState() {
        return SettingSoundState;
    }

    private static bool SettingMusicState = false;

    public static bool getSettingMusicState() {
        return SettingMusicState;
    }


    private static bool SettingNotificationState = false;

    public static bool getSettingNotificationState() {
        return SettingNotificationState;
    }

    public static void setSettingSoundState(bool state) {
        SettingSoundState = state;
        PersistenceHelper.saveSettingSoundState(state);
    }

    public static void setSettingMusicState(bool state) {
        SettingMusicState = state;
        PersistenceHelper.saveSettingMusicState(state);
    }

    public static void setSettingNotificationState(bool state) {
        SettingNotificationState = state;
        PersistenceHelper.saveSettingNotificationState(state);
    }

    public static int getUnitySceneIndex() {
        return UnitySceneIndex;
    }

    public static int GetGameSceneIndex() {
        return GameSceneIndex;
    }

    public static int GetSceneDisplayIndex() {
        return DisplaySceneIndex;
    }

    public static int getModeIndex() {
        return GameModeIndex;
    }


    /// <summary>
    /// Unity returns -1 from NameToLayer when no layer has the given name.
    /// </summary>
    public static int getSceneLayer() {
        return LayerMask.NameToLayer("Scene");
    }

    public static int getDeadCarLayer() {
        return LayerMask.NameToLayer("DeadCar");
    }

    public static int getCarLayer() {
        return LayerMask.NameToLayer("Car");
    }

    public static int getWallLayer() {
        return LayerMask.NameToLayer("Wall");
    }


    public static int GetRocketLayer() {
        return LayerMask.NameToLayer("Rocket");
    }

    public static int GetFinishLineLayer() {
        return LayerMask.NameToLayer("FinishLine");
    }

    private static readonly PlayerCarSetupProperties sPlayerCarSetupProperties = new PlayerCarSetupProperties();

    public static PlayerCarSetupProperties getPlayerCarSetupProperties() {
        return sPlayerCarSetupProperties;
    }



    /// <summary>
    /// Returns the stored count when its saved date is the current day, and 0 when no date is
    /// stored or the day differs. Dates are written with ToShortDateString, so they parse to
    /// midnight of that day. Example: a date saved yesterday parses to midnight yesterday, more
    /// than 24 hours before now, so Days is 1 and the count resets.
    /// </summary>
    public static int GetVideoAdAlreadyRewardedCount()
    {
        string date = PersistenceHelper.GetVideoCourageDate();
        int times = PersistenceHelper.GetVideoCourageTimes();

        if (string.IsNullOrEmpty(date))
        {
            times = 0;
        }
        else
        {
            // Parse and ToShortDateString both follow the current culture, so the string reads
            // back when that culture is unchanged.
            DateTime yesterday = System.DateTime.Parse(date);
            DateTime today = System.DateTime.Now;
            
            TimeSpan t = today.Subtract(yesterday);

            int difference = t.Days;

            if(difference != 0)
            {
                times = 0;
            }        
        }
        
        return times;
    }

    public static void VideoAdCompleted()
    {
        // Read before granting, so a count left from an earlier day starts again at 0.
        int times = GetVideoAdAlreadyRewardedCount();

        // Type 2 grants 200 coins and type 1 grants 2 gems. Each sends a message whose value1 is
        // the new total.
        if (RewardVideo.RewardType == 2)
        {
            addCoin(200);

            Message msg = new Message();
            msg.what = Message.Msg_UpdateCoin;
            msg.value1 = GlobalManager.getCoin();

            MessageControllCentercs.getInstance().sendMessage(msg);
        }
        else if (RewardVideo.RewardType == 1)
        {
            addGem(2);

            Message msg = new Message();
            msg.what = Message.Msg_UpdatePearl;
            msg.value1 = GlobalManager.getGem();

            MessageControllCentercs.getInstance().sendMessage(msg);

            // Only the gem reward increases the daily count.
            times++;
        }

        // Saved for every reward type with today's date, which lets a read on a later day reset
        // the count.
        PersistenceHelper.SaveVideoCourage(DateTime.Now.ToShortDateString(), times);
    }
}
