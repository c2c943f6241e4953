/*
 * Keeps the game's persistent player state in Unity PlayerPrefs behind static methods, so no
 * instance is ever created. Integer values such as level, experience, coins, gems, car stats and
 * daily-task counters go through GetInt/SetInt into EncryptedPlayerPrefs. Flags, dates and
 * serialized records go straight to PlayerPrefs, with booleans stored as the strings "true" and
 * "false". Per-car and per-task keys are picked from fixed arrays by index, where car types and
 * task types are 1-based. Flush is the only method here that calls PlayerPrefs.Save.
 */
using System;
using UnityEngine;

/// <summary>持久化辅助类，负责读写持久化数据
/// 
/// </summary>
public class PersistenceHelper {
	//玩家等级
	private const String PlayerLevel = "PlayerLevel";
	//玩家经验
	private const String PlayerExperience = "Experience";
	//玩家身上的钱
	private const String CoinKeyName = "Coin";
	//玩家身上的钻石
	private const String GemKeyName = "Gem";
	
	/// <summary>
	/// Every guide key is read with a default of true, so each guide step reads true until its Save
	/// method stores false.
	/// </summary>
	private const string GuideFirstGame = "GuideFirstGame";
	private const string GuidePurchaseCar = "GuidePurchaseCar";
	
	//引导杀死对方赛车
	private const string GuideKillCar = "GuideKillCar";
	
	private const string GuideKingCup = "GuideKingCup";
	private const string GuideRace = "GuideRace";
	
	private const string GuideDeath = "GuideDeath";
	
	/// <summary>
	/// Read with a default of false, so the game counts as unrated until Rate is called.
	/// </summary>
	private const string RateState = "Rate";

	//视频勇气
	//视频最后观看时间
	private const string VideoCourage = "VideoCourage";
	/// <summary>
	/// The date is kept as a plain string, while the courage count under VideoCourage is stored
	/// with PlayerPrefs.SetInt rather than the encrypted store.
	/// </summary>
	private const string VideoDate = "VideoDate";
	
	//关卡的当前配置，是否改动过
	private const string ModifiedLevel = "ModifiedLevel";
	//任务日期
	private const string TaskDate = "TaskDate";
	//任务的系列信息序列化
	private const string TaskSerial = "TaskSerial";

	//每日奖励
	//每日奖励状态
	private const string DailyReward = "DailyReward";
	/// <summary>
	/// Holds a caller-supplied string; this class never parses it.
	/// </summary>
	private const string DailyRewardDate = "DailyRewardDate";
	
	//限时优惠的状态
	private const string LimitedTimeOfferState = "LimitedTimeOfferState";
	//是否是第一次限时优惠
	private const string LimitedTimeOfferFirstState = "LimitedTimeOfferFirstState";

	/// <summary>
	/// When this key is unset, GetLimitedTimeOfferDate returns the current time as text without
	/// saving it.
	/// </summary>
	private const string LimitedTimeOfferDate = "LimitedTimeOfferDate";
	//音效
	private const String SettingSound = "SettingSound";
	//音乐
	private const String SettingMusic = "SettingMusic";
	//通知
	private const String SettingNotification = "SettingNotificaton";
	
	//关卡成就
	private const string LevelAchivement = "LevelAchivement";
	//第一次进入关卡
	private const string FirstEnterLevel = "FirstEnterLevel";
	//第一次挑战关卡失败
	private const string FirstFailureLevel = "FirstFailureLevel";
	//关卡任务完成情况
	private const string LevelTaskCompleted = "LevelTaskCompleted";
	//汽车类型
	private const string CarType = "CarType";
	//道具类型
	private const string PropType = "PropType";
	//第一次进入游戏，是否是更多游戏
	private const string FirstMoreGame = "FirstMoreGame";
	//第一次进入对战模式
	private const string FirstCombat = "FirstCombat";
	//第一次进入争霸
	private const string FirstKindom = "FirstKindom";
	//第一次进入赛车
	private const string FirstRace = "FirstRace";
	
	/// <summary>
	/// Private so the class cannot be instantiated; everything is reached through static members.
	/// </summary>
	private PersistenceHelper() {
	}

	//玩家汽车可用的速度
	static readonly string[] PlayerCarHasSpeed = {"PlayerCarHasSpeed1","PlayerCarHasSpeed2","PlayerCarHasSpeed3",
		"PlayerCarHasSpeed4","PlayerCarHasSpeed5","PlayerCarHasSpeed6","PlayerCarHasSpeed7","PlayerCarHasSpeed8","PlayerCarHasSpeed9",
		"PlayerCarHasSpeed10","PlayerCarHasSpeed11","PlayerCarHasSpeed12","PlayerCarHasSpeed13","PlayerCarHasSpeed14"};
	
	//汽车是否已经解锁
	static readonly string[] PlayerCarUnlockState = {"PlayerCarUnlock1","PlayerCarUnlock2","PlayerCarUnlock3",
		"PlayerCarUnlock4","PlayerCarUnlock5","PlayerCarUnlock6","PlayerCarUnlock7","PlayerCarUnlock8","PlayerCarUnlock9",
		"PlayerCarUnlock10","PlayerCarUnlock11","PlayerCarUnlock12","PlayerCarUnlock13","PlayerCarUnlock14"};
	
	//汽车的攻击力
	static readonly string[] PlayerCarHasAttack = {"PlayerCarHasAttack1","PlayerCarHasAttack2","PlayerCarHasAttack3",
		"PlayerCarHasAttack4","PlayerCarHasAttack5","PlayerCarHasAttack6","PlayerCarHasAttack7","PlayerCarHasAttack8","PlayerCarHasAttack9",
		"PlayerCarHasAttack10","PlayerCarHasAttack11","PlayerCarHasAttack12","PlayerCarHasAttack13","PlayerCarHasAttack14"};
	
	//汽车的防御
	static readonly string[] PlayerCarHasLife = {"PlayerCarHasLife1","PlayerCarHasLife2","PlayerCarHasLife3",
		"PlayerCarHasLife4","PlayerCarHasLife5","PlayerCarHasLife6","PlayerCarHasLife7","PlayerCarHasLife8","PlayerCarHasLife9",
		"PlayerCarHasLife10","PlayerCarHasLife11","PlayerCarHasLife12","PlayerCarHasLife13","PlayerCarHasLife14"};

	//每日任务
	static readonly string[] Tasks = {"Task1","Task2","Task3"};
	//每日任务关卡完成情况
	static readonly string[] TaskCompleted = {"Task1Completed","Task2Completed","Task3Completed"};
	//每日任务类型
	static readonly string[] TaskTypes = { "DailyTaskType_AnyGame",  "DailyTaskType_Race", "DailyTaskType_DeadFight", "DailyTaskType_KingCup", "DailyTaskType_CrashCar", "DailyTaskType_CrashSelf", "DailyTaskType_TopOne"};

	/// <summary>
	/// Maps a 1-based task type to its key, so 1 gives "DailyTaskType_AnyGame" and 7 gives
	/// "DailyTaskType_TopOne"; 0 or 8 throws IndexOutOfRangeException.
	/// </summary>
	private static String getTaskName(int taskType) {
		return TaskTypes[taskType - 1];
	}

	///<summary>获取每日奖励</summary>
	public static string getDailyReward() {
		// PlayerPrefs.GetString with no default returns an empty string when nothing has been
		// saved yet.
		return PlayerPrefs.GetString(DailyReward);
	}

	///<summary>保存每日奖励</summary>
	public static void saveDailyReward(String value) {
		saveString(DailyReward, value);
	}

	///<summary>获取每日奖励的时间</summary>
	public static string getDailyRewardDate() {
		return PlayerPrefs.GetString(PersistenceHelper.DailyRewardDate);
	}

	///<summary>保存每日奖励的时间</summary>
	public static void saveDailyRewardDate(String value) {
		saveString(PersistenceHelper.DailyRewardDate, value);
	}

	///<summary>重设每日任务，一般用于创建新任务的时候调用</summary>
	public static void resetDailyTask() {
		// Clears the counter for each of the seven task types, matching the length of TaskTypes,
		// through the encrypted int store.
		for (int i = 1; i <= 7; i++) {
			SetInt(getTaskName(i), 0);
		}
	}

	///<summary>获取是否需要声效</summary>
	public static bool getSettingSoundState() {
		// The device check only decides the value used before the player has ever saved this
		// setting.
		return getBoolState(SettingSound, GlobalManager.isHighScreenDevice());
	}

	///<summary>获取是否需要音乐</summary>
	public static bool getSettingMusicState() {
		return getBoolState(SettingMusic, GlobalManager.isHighScreenDevice());
	}

	/// <summary>
	/// Notifications count as on until a false is saved.
	/// </summary>
	public static bool getSettingNotificationState() {
		return getBoolState(SettingNotification, true);
	}

	///<summary>保存是否需要声效</summary>
	public static void saveSettingSoundState(bool state) {
		saveBoolState(SettingSound, state);
	}

	///<summary>保存是否需要音乐</summary>
	public static void saveSettingMusicState(bool state) {
		saveBoolState(SettingMusic, state);
	}

	public static void saveSettingNotificationState(bool state) {
		saveBoolState(SettingNotification, state);
	}
	
	public static bool GetFirstCombatState(){
		return GetAndSaveFirstGameMode(FirstCombat);
	}
	
	public static bool GetFirstKindomState(){
		return GetAndSaveFirstGameMode(FirstKindom);
	}
	
	/// <summary>
	/// Consumes the flag: the first call for a key reads the default true and stores false, so it
	/// returns true once and false on every later call.
	/// </summary>
	private static bool GetAndSaveFirstGameMode(string modeKey){
		bool state = PersistenceHelper.getBoolState(modeKey, true);
		if(state){
			PersistenceHelper.saveBoolState(modeKey, false);
		}
		return state;
	}
	
	public static bool GetFirstRaceState(){
		return GetAndSaveFirstGameMode(FirstRace);
	}

	public static void beginAddTaskValue() {
	}

	///<summary>
	///指定增加某个任务类型的值
	///tastType任务类型，同时也是任务Key
	///increment增加值
	///</summary>
	public static int addTaskValue(int tastType, int increment) {
		// Reads the counter with a default of 0, adds the increment and stores the sum; a counter
		// at 2 with increment 3 stores and returns 5. Nothing limits the result, so a negative
		// increment lowers it.
		String key = getTaskName(tastType);
		int value = GetInt(key, 0);
		int newValue = value + increment;
		SetInt(key, newValue);
		return newValue;
	}

	//刷新修改
	public static void Flush() {
		// Writes all pending PlayerPrefs changes to disk.
		PlayerPrefs.Save();
	}

	///<summary>玩家是否已经给游戏带来评价</summary>
	public static bool IsRated() {
		return getBoolState(RateState, false);
	}

	///<summary>玩家给游戏带来评价了</summary>
	public static void Rate() {
		saveBoolState(RateState, true);
	}
	
	/// <summary>
	/// Unlike GetAndSaveFirstGameMode, reading does not clear this flag; it stays true until
	/// SetFirstModeGame(false) is called.
	/// </summary>
	public static bool GetFirstMoreGame(){
		return getBoolState(FirstMoreGame, true);
	}
	
	public static void SetFirstModeGame(bool state){
		saveBoolState(FirstMoreGame, state);
	}
	
	///<summary>获取指定类型的任务的值</summary>
	public static int getTaskValue(int tastType) {
		String key = getTaskName(tastType);
		return GetInt(key, 0);
	}

	///<summary>
	///创建每日任务
	///</summary>
	public static void createNewTask(String task1, String task2, String task3) {
		// Counters are zeroed before the three new task strings replace the old ones, and each
		// completion flag is then reset to false.
		resetDailyTask();
		PlayerPrefs.SetString(Tasks[0], task1);
		PlayerPrefs.SetString(Tasks[1], task2);
		PlayerPrefs.SetString(Tasks[2], task3);
		SaveDailyTaskCompleted(0, false, false);
		SaveDailyTaskCompleted(1, false, false);
		SaveDailyTaskCompleted(2, false, false);
	}

	/// <summary>
	/// The index is 0-based over the three daily task slots.
	/// </summary>
	public static bool GetTaskCompleted(int index) {
		return getBoolState(TaskCompleted[index], false);
	}

///<summary>完成了指定类型的任务</summary>
	public static void SaveDailyTaskCompleted(int index, bool state, bool flush) {
		// Both branches store the same "true" or "false" string under the same key; the flag only
		// picks whether saveBoolState is used.
		if (!flush) {
			PlayerPrefs.SetString(TaskCompleted[index], TransformToString(state));
		} else {
			saveBoolState(TaskCompleted[index], state);
		}
	}

	///<summary>获取指定的每日任务</summary>
	public static String getTask(int index) {
		// Returns an empty string for a slot that createNewTask has not filled.
		return PlayerPrefs.GetString(Tasks[index]);
	}

	///<summary>是否可以创建新的每日任务</summary>
	public static bool canCreateNewTask() {
		// Answers true at most once per calendar day, because a true answer also records today's
		// date. With no date stored, the answer is true and today is saved. A stored date earlier
		// than today also gives true and saves today. An equal or later stored date gives false
		// and leaves the date as it is.
		bool result = false;
		String oldDateStr = PlayerPrefs.GetString(TaskDate);
		if (oldDateStr == null || oldDateStr == String.Empty) {
			result = true;
			saveString(TaskDate, DateTime.Today.ToShortDateString());
		} else {
			// Parses the text that ToShortDateString wrote earlier, using the current culture's
			// date format.
			DateTime oldDate = DateTime.Parse(oldDateStr);
			DateTime currentDate = DateTime.Today;
			int value = currentDate.CompareTo(oldDate);
			if (value == 0) {
				//相等
			} else if (value > 0) {
				//currentDate大于oldDate
				saveString(TaskDate, DateTime.Today.ToShortDateString());
				result = true;
			}
		}
		return result;
	}

	///<summary>获取玩家的等级</summary>
	public static int getPlayerLevel() {
		// New players start at level 1.
		return GetInt(PlayerLevel, 1);
	}

	///<summary>保存玩家的等级</summary>
	public static void savePlayerLevel(int level) {
		SetInt(PlayerLevel, level);
	}
	
	public static int GetCarType(){
		// With nothing saved, the default is the car type shown first in display order.
		return GetInt(CarType, CarInfos.TransformDisplayOrderToCarType(1));
	}
	
	public static void SaveCarType(int carType){
		SetInt(CarType, carType);
	}
	
	public static int GetPropType(){
		// Gives -1 when no prop type has been saved.
		return GetInt(PropType, -1);
	}
	
	public static void SavePropType(int propType){
		SetInt(PropType, propType);
	}

	///<summary>获取玩家经验值</summary>
	public static int getPlayerExperience() {
		return GetInt(PlayerExperience, 0);
	}

	///<summary>保存玩家经验值</summary>
	public static void savePlayerExperience(int experience) {
		SetInt(PlayerExperience, experience);
	}

	///<summary>
	///修改玩家经验值，并返回修改后的经验值
	///increment增量
	///returnLevel返回的修改后等级
	///returnValue返回的修改后的经验值
	///</summary>
	public static int addPlayerExperince(int increment, out int returnLevel, bool flush) {
		// Each threshold levelExperience[level - 1] is the experience needed to leave that level,
		// and leftover experience carries into the next level. With thresholds {100, 200, 300},
		// level 1, 90 experience and an increment of 250: 340 becomes 240 at level 2, then 40 at
		// level 3, and the method stores and returns 40 with returnLevel 3.
		int level = getPlayerLevel();
		int value = GetInt(PlayerExperience, 0);
		int result = value + increment;
		int[] levelExperience = PlayerCareer.LevelExperience;
		// At or beyond the last level, the level is pinned to the array length and experience is
		// capped at the last threshold instead of levelling up.
		if (level >= levelExperience.Length) {
			level = levelExperience.Length;
			if (result >= levelExperience[level - 1]) {
				result = levelExperience[level - 1];
			}
		} else {
			while (result >= levelExperience[level - 1]) {
				// Sends one analytics event for each level passed, carrying the level being left.
				AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.stage_level, level);
				result -= levelExperience[level - 1];
				level = level + 1;
				// Landing exactly on a threshold leaves 0, which is raised to 1.
				if (result <= 0) {
					result = 1;
				}
				if (level > levelExperience.Length) {
					level = levelExperience.Length;
					result = levelExperience[level - 1];
					break;
				}
				SetInt(PlayerLevel, level);
			}
		}
		// Experience is written once after the loop, while the level is written inside the loop on
		// each pass.
		SetInt(PlayerExperience, result);
		returnLevel = level;
		return result;
	}

	///<summary>获取汽车的速度</summary>
	public static int getPlayerCarSpeed(int type) {
		// Car types run from 1 to 14 over the key arrays, and -1 means no value has been saved for
		// that car.
		return GetInt(PlayerCarHasSpeed[type - 1], -1);
	}

	///<summary>获取汽车的攻击</summary>
	public static int getPlayerCarAttack(int type) {
		return GetInt(PlayerCarHasAttack[type - 1], -1);
	}

	///<summary>获取汽车的防御</summary>
	public static int getPlayerCarLife(int type) {
		return GetInt(PlayerCarHasLife[type - 1], -1);
	}

	///<summary>获取汽车的是否已经解锁</summary>
	public static bool getPlayerCarUnlockState(int type) {
		// The car shown first in display order counts as unlocked until a false is saved; every
		// other car starts locked.
		if(CarInfos.TransformCarTypeToDisplayOrder(type) == 1){
			return getBoolState(PlayerCarUnlockState[type - 1], true);
		}
		bool state = getBoolState(PlayerCarUnlockState[type - 1], false);
		return state;
	}

	private static void saveInt(String key, int value) {
		SetInt(key, value);
	}

	///<summary>保存玩家的汽车的速度</summary>
	public static void savePlayerCarSpeed(int type, int value) {
		saveInt(PlayerCarHasSpeed[type - 1], value);
	}

	///<summary>保存玩家的汽车的攻击力</summary>
	public static void savePlayerCarAttack(int type, int value) {
		saveInt(PlayerCarHasAttack[type - 1], value);
	}

	///<summary>保存玩家的汽车的防御</summary>
	public static void savePlayerCarLife(int type, int value) {
		saveInt(PlayerCarHasLife[type - 1], value);
	}

	///<summary>保存玩家的汽车的已经解锁的信息</summary>
	public static void savePlayerUnlockState(int type, bool state) {
		saveBoolState(PlayerCarUnlockState[type - 1], state);
	}

	/// <summary>
	/// Every integer read and write in this class goes through EncryptedPlayerPrefs, except the
	/// video courage count.
	/// </summary>
	private static int GetInt(String key, int defaultValue){
		return EncryptedPlayerPrefs.GetInt(key, defaultValue);
	}
	
	private static void SetInt(String key, int value){
		EncryptedPlayerPrefs.SetInt(key, value);
	}

	///<summary>
	///花钱
	///cost花费
	///</summary>
	public static bool costCoin(int cost) {
		// Reads the balance with a default of 0 and refuses any spend that would go below zero,
		// leaving storage unchanged. A balance of 50 with a cost of 80 returns false, while a cost
		// of 50 succeeds and leaves 0. On success the GlobalManager copy is updated before the
		// stored value.
		int value = GetInt(CoinKeyName, 0);
		int after = value - cost;
		if (after < 0) {
			return false;
		}
		GlobalManager.setCoin(after);
		SetInt(CoinKeyName, after);
		return true;
	}

	/// <summary>花费钻石</summary>
	public static bool costGem(int cost) {
		// Works like costCoin, but for gems and GlobalManager.setGem.
		int value = GetInt(GemKeyName, 0);
		int after = value - cost;
		if (after < 0) {
			return false;
		}
		GlobalManager.setGem(after);
		SetInt(GemKeyName, after);
		return true;
	}

	///<summary>
	///奖励钱
	///increment奖励值
	///</summary>
	public static void addCoin(int increment, bool flush) {
		// Unlike costCoin, this only updates storage and does not call GlobalManager.setCoin.
		int value = GetInt(CoinKeyName, 0);
		SetInt(CoinKeyName, value + increment);
	}
	
	/// <summary>
	/// Applies coin, gem and experience rewards in one call; the level produced by
	/// addPlayerExperince is discarded.
	/// </summary>
	public static void add(int incrementCoin, int incrementGem, int incrementEXP){
		int value = GetInt(CoinKeyName, 0);
		SetInt(CoinKeyName, value + incrementCoin);
		
		value = GetInt(GemKeyName, 0);
		SetInt(GemKeyName, value + incrementGem);
		
		int returnLevel = 0;
		addPlayerExperince(incrementEXP, out returnLevel, false);
	}

	///<summary>获取玩家身上的钱</summary>
	public static int getCoin() {
		// When PlayerPrefs has no entry under the coin key, the starting amount from DocumentData
		// is written before it is read.
		if (!PlayerPrefs.HasKey(CoinKeyName)) {
			SetInt(CoinKeyName, DocumentData.OriginalCoin);
		}
		return GetInt(CoinKeyName, DocumentData.OriginalCoin);
	}

	///<summary>获取玩家身上的钻石</summary>
	public static int getGem() {
		// Seeds the starting gem amount in the same way as getCoin.
		if (!PlayerPrefs.HasKey(GemKeyName)) {
			SetInt(GemKeyName, DocumentData.OriginalGem);
		}
		return GetInt(GemKeyName, DocumentData.OriginalGem);
	}

	///<summary>
	///奖励钻石
	///increment奖励值
	///</summary>
	public static void addGem(int increment, bool flush) {
		int value = GetInt(GemKeyName, 0);
		SetInt(GemKeyName, value + increment);
	}

	private static void saveString(String key, String value) {
		PlayerPrefs.SetString(key, value);
	}

	/// <summary>
	/// The caller's string is used directly as the PlayerPrefs key, so it shares one key space with
	/// every other key here.
	/// </summary>
	public static void savePropState(String prop, bool unlockState) {
		saveBoolState(prop, unlockState);
	}
	
	/// <summary>
	/// The default is turned into text so that a missing key yields it. Any stored string other
	/// than exactly "true" reads as false.
	/// </summary>
	private static bool getBoolState(String key, bool defaultState) {
		String result = TransformToString(defaultState);
		String value = PlayerPrefs.GetString(key, result);
		return value == "true" ? true : false;
	}
	
	private static String TransformToString(bool value){
		return value ? "true" : "false";
	}

	private static void saveBoolState(String key, bool state) {
		String value = TransformToString(state);
		saveString(key, value);
	}

	public static bool getPropState(String key) {
		return getBoolState(key, false);
	}

	///<summary>获取第一次进入关卡的key</summary>
	public static String GetFirstEnterLevel() {
		return PlayerPrefs.GetString(FirstEnterLevel);
	}

	///<summary>保存第一次进入关卡</summary>
	public static void SaveFirstEnterLevel(String value) {
		PlayerPrefs.SetString(FirstEnterLevel, value);
	}

	///<summary>获取第一次失败记录</summary>
	public static String GetFirstFailureLevel() {
		return PlayerPrefs.GetString(FirstFailureLevel);
	}

	///<summary>保存第一次失败记录</summary>
	public static void SaveFirstFailureLevel(String value) {
		PlayerPrefs.SetString(FirstFailureLevel, value);
	}

	///<summary>获取关卡任务成就记录</summary>
	public static String getLevelAchivement() {
		return PlayerPrefs.GetString(LevelAchivement);
	}

	///<summary>存储关卡任务成就记录</summary>
	public static void saveLevelAchievement(String value) {
		saveString(LevelAchivement, value);
	}

	///<summary>关卡任务完成情况</summary>
	public static String getLevelTaskCompleted() {
		return PlayerPrefs.GetString(LevelTaskCompleted);
	}

	///<summary>存储关卡任务完成情况</summary>
	public static void saveLevelTaskCompleted(String value) {
		saveString(LevelTaskCompleted, value);
	}
	
	/// <summary>
	/// 新手引导，第一次游戏
	/// </summary>
	/// <returns>The guide first game state.</returns>
	public static bool GetGuideFirstGameState(){
		return getBoolState(GuideFirstGame, true);
	}
	
	/// <summary>
	/// 新手引导，第一次游戏
	/// </summary>
	public static void SaveGuideFirstGameState(bool state){
		saveBoolState(GuideFirstGame, state);
	}
	
	/// <summary>
	/// 新手引导，购买赛车
	/// </summary>
	/// <returns>The guide purchase car state.</returns>
	public static bool GetGuidePurchaseCar(){
		return getBoolState(GuidePurchaseCar, true);
	}
	
	/// <summary>
	/// 新手引导，购买赛车
	/// </summary>
	public static void SaveGuidePurchaseCar(bool state){
		saveBoolState(GuidePurchaseCar, state);
	}
	
	/// <summary>
	/// 击杀车辆
	/// </summary>
	public static bool GetGuideKillCar(){
		return getBoolState(GuideKillCar, true);
	}
	
	/// <summary>
	/// 击杀车辆
	/// </summary>
	public static void SaveGuideKillCar(bool state){
		saveBoolState(GuideKillCar, state);
	}
	
	/// <summary>
	/// 第一次进入神之威
	/// </summary>
	public static bool GetGuideKingCup(){
		return getBoolState(GuideKingCup, true);
	}
	
	/// <summary>
	/// 第一次进入神之威
	/// </summary>
	public static void SaveGuideKingCup(bool state){
		saveBoolState(GuideKingCup, state);
	}
	
	/// <summary>
	/// 第一次进入赛车
	/// </summary>
	public static bool GetGuideRace(){
		return getBoolState(GuideRace, true);
	}
	
	/// <summary>
	/// 第一次进入赛车
	/// </summary>
	public static void SaveGuideRace(bool state){
		saveBoolState(GuideRace, state);
	}
	
	/// <summary>
	/// 第一次死亡
	/// </summary>
	public static bool GetGuideDeath(){
		return getBoolState(GuideDeath, true);
	}
	
	/// <summary>
	/// 第一次死亡
	/// </summary>
	public static void SaveGuideDeath(bool state){
		saveBoolState(GuideDeath, state);
	}
	
	public static bool GetLimitedTimeOfferState(){
		return getBoolState(LimitedTimeOfferState, true);
	}
	
	public static void SaveLimitedTimeOfferState(bool state){
		saveBoolState(LimitedTimeOfferState, state);
	}
	
	public static bool GetLimitedTimeOfferFirstState(){
		return getBoolState(LimitedTimeOfferFirstState, true);
	}
	
	public static void SaveLimitedTimeOfferFirstState(bool state){
		saveBoolState(LimitedTimeOfferFirstState, state);
	}
	
	public static String GetLimitedTimeOfferDate(){
		// The fallback is the current local time formatted by the current culture, and it is not
		// saved.
		return PlayerPrefs.GetString(LimitedTimeOfferDate, System.DateTime.Now.ToString());
	}
	
	public static void SaveLimitedTimeOfferDate(string date){
		PlayerPrefs.SetString(LimitedTimeOfferDate, date);
	}
	
	///<summary>保存玩家观看视频得到的勇气</summary>
	public static void SaveVideoCourage(string date, int times){
		// Stores the date and the count together, so callers always update both at once.
		PlayerPrefs.SetString(VideoDate, date);
		PlayerPrefs.SetInt(VideoCourage, times);
	}
	
	///<summary>玩家观看视频，获取的勇气次数</summary>
	public static int GetVideoCourageTimes(){
		return PlayerPrefs.GetInt(VideoCourage, 0);
	}
	
	///<summary>玩家最后观看视频的日期</summary>
	public static String GetVideoCourageDate(){
		// Gives null rather than an empty string when no video has been recorded.
		return PlayerPrefs.GetString(VideoDate, null);
	}
	
	/// <summary>保存关卡是否已经被修改过</summary>
	public static void SaveModifiedLevel(bool state){
		saveBoolState(ModifiedLevel, state);
	}
	
	/// <summary>关卡是否已经被修改过</summary>
	public static bool isModifiedLevel(){
		// Reads true until SaveModifiedLevel(false) has been stored.
		return getBoolState(ModifiedLevel, true);
	}
}
