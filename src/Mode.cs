/*
 * Runs the match clock for the current game mode and decides when the match ends. Awake reads the
 * mode from GlobalManager, creates a RaceMode or DeathMode helper only for those modes, and gives
 * the shared car list to an ObjectThrowScene. addCar then adds each car to that list and to
 * whichever helper exists. Update advances the timer each frame and ends the match on a time limit
 * or on the helper's verdict, and GameOver broadcasts a single game-over message.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mode : MonoBehaviour
{
	private const string ModeCombatName = "COMBAT";

	private const string ModeCupName = "KINDOM";

	private const string ModeRaceName = "RACE";

	private const string ModeDeathName = "DUEL";

	public const int Mode_Combat = 0;

	public const int Mode_Cup = 1;

	public const int Mode_Race = 2;

	public const int Mode_Death = 3;

	public const float Mode_CombatTime1 = 90f;

	public const float Mode_CombatTime2 = 60f;

	private float Mode_CombatTime = Mode_CombatTime1;

	public const float Mode_KingCupTime = 120f;

	public const float Mode_DeathTime = 300f;

	public const float Mode_RaceTime = 1200f;

	private int mGameMode = 1;

	private float mTimer;

	private RaceMode mRaceMode;

	private DeathMode mDeathMode;

	private bool mGameOver;

	public static Mode INSTANCE;

	private ObjectThrowScene mObjectThrowScene;

	private List<Transform> mAllCars;

	/// <summary>
	/// Returns null for any index that is not one of the four mode constants.
	/// </summary>
	public static string GetModeName(int modeIndex)
	{
		string result = null;
		switch (modeIndex)
		{
		case Mode_Combat:
			result = ModeCombatName;
			break;
		case Mode_Cup:
			result = ModeCupName;
			break;
		case Mode_Race:
			result = ModeRaceName;
			break;
		case Mode_Death:
			result = ModeDeathName;
			break;
		}
		return result;
	}

	public bool IsModeRace()
	{
		return GlobalManager.getModeIndex() == Mode_Race;
	}

	private void InitDeathMode()
	{
		if (GlobalManager.getModeIndex() == Mode_Death && this.mDeathMode == null)
		{
			this.mDeathMode = new DeathMode();
		}
	}

	/// <summary>
	/// Creates the car list even outside race mode, because Awake and addCar use it in every mode.
	/// The race helper is built only once, and scene index 3 selects Circle_Race2 as the lap count.
	/// </summary>
	private void initRaceMode()
	{
		if (this.mAllCars == null)
		{
			this.mAllCars = new List<Transform>();
		}
		if (GlobalManager.getModeIndex() == Mode_Race && this.mRaceMode == null)
		{
			int sceneIndex = GlobalManager.getUnitySceneIndex();
			int circle = RaceMode.Circle_Race1;
			if (sceneIndex == 3)
			{
				circle = RaceMode.Circle_Race2;
			}
			this.mRaceMode = new RaceMode(circle, this.mAllCars);
			this.mRaceMode.reset();
		}
	}

	public void setPath(Vector3[] path)
	{
		this.initRaceMode();
		if (this.mRaceMode != null)
		{
			this.mRaceMode.setPath(path);
		}
	}

	/// <summary>
	/// The transform goes into mAllCars before the helpers receive the car, so a car's position in
	/// that list matches the order in which RaceMode stores its per-car data.
	/// </summary>
	public void addCar(GameObject car)
	{
		this.initRaceMode();
		this.InitDeathMode();
		this.mAllCars.Add(car.transform);
		if (this.mRaceMode != null)
		{
			this.mRaceMode.addCar(car);
		}
		if (this.mDeathMode != null)
		{
			this.mDeathMode.addCar(car);
		}
	}

	public void checkFinishRace(GameObject car)
	{
		if (this.mRaceMode != null)
		{
			this.mRaceMode.checkFinishRace(car);
		}
	}

	private void Awake()
	{
		Mode.INSTANCE = this;
		// Level numbers up to 2 get the 60-second combat limit instead of 90 seconds.
		if (GlobalManager.getLevelNo() <= 2)
		{
			this.Mode_CombatTime = Mode_CombatTime2;
		}
		this.setMode(GlobalManager.getModeIndex());
		// initRaceMode must run before SetCars, otherwise the car list handed over would still be
		// null.
		this.initRaceMode();
		this.InitDeathMode();
		this.mObjectThrowScene = base.gameObject.AddComponent<ObjectThrowScene>();
		this.mObjectThrowScene.SetCars(this.mAllCars);
	}

	public void setMode(int mode)
	{
		this.mGameMode = mode;
	}

	public void begin()
	{
		this.mTimer = 0f;
	}

	public float timer
	{
		get
		{
			return this.mTimer;
		}
	}

	/// <summary>
	/// Counts down from the limit in combat, cup and any other mode (handled as duel), but counts
	/// up in race. For example, combat at level 5 with 30 s elapsed gives 90 - 30 = 60.
	/// </summary>
	public float timeInfo
	{
		get
		{
			if (this.mGameMode == Mode_Combat)
			{
				return this.Mode_CombatTime - this.mTimer;
			}
			if (this.mGameMode == Mode_Cup)
			{
				return Mode_KingCupTime - this.mTimer;
			}
			if (this.mGameMode == Mode_Race)
			{
				return this.mTimer;
			}
			return Mode_DeathTime - this.mTimer;
		}
	}

	public float countdown
	{
		get
		{
			if (this.mGameMode == Mode_Race)
			{
				return this.mRaceMode.leftTime;
			}
			return this.timeInfo;
		}
	}

	private void Update()
	{
		// The clock stops once the game is over or while the in-game guide is showing.
		if (this.mGameOver || GlobalManager.GetGuideInGame())
		{
			return;
		}
		float deltaTime = Time.deltaTime;
		this.mTimer += deltaTime;
		if (this.mGameMode == Mode_Combat)
		{
			if (this.mTimer >= this.Mode_CombatTime)
			{
				this.GameOver();
			}
		}
		else if (this.mGameMode == Mode_Cup)
		{
			if (this.mTimer >= Mode_KingCupTime)
			{
				this.GameOver();
			}
		}
		else if (this.mRaceMode != null)
		{
			// This branch is taken over the duel branch whenever a RaceMode exists. raceTime is
			// copied from this clock before update, so both share one elapsed time.
			this.mRaceMode.raceTime = this.mTimer;
			this.mRaceMode.update(deltaTime);
			if (this.mRaceMode.isGameOver())
			{
				this.GameOver();
			}
		}
		else if (this.mGameMode == Mode_Death)
		{
			if (this.mTimer >= Mode_DeathTime)
			{
				// Running out of duel time counts as a loss.
				this.mDeathMode.success = false;
				this.GameOver();
			}
			else if (this.mDeathMode.CheckGameOver())
			{
				this.GameOver();
			}
		}
	}

	private void GameOver()
	{
		JavaInf.ShowVideoAd(new object[]
		{
			"VIDEO_AD_1"
		});
		Debug.LogError("system.out Mode GameOver VIDEO_AD_1..............");
		// The guard makes the message, the GameData flag and the time freeze happen once.
		if (!this.mGameOver)
		{
			this.mGameOver = true;
			Message msg = default(Message);
			msg.what = Message.Msg_GameOver;
			GameData.GameOver = true;
			if (this.mDeathMode != null)
			{
				// Only duels report a result; in other modes value1 keeps its default of zero.
				msg.value1 = this.mDeathMode.success ? 1 : 0;
			}
			MessageControllCentercs.getInstance().sendMessage(msg);
			// Only combat and cup freeze time here.
			if (this.mRaceMode == null && this.mDeathMode == null)
			{
				Time.timeScale = 0f;
			}
		}
	}

	public int GetPlayerRound()
	{
		if (this.mRaceMode != null)
		{
			return this.mRaceMode.GetPlayerRound();
		}
		return 0;
	}

	public int GetLap()
	{
		if (this.mRaceMode != null)
		{
			return this.mRaceMode.GetLap();
		}
		return 0;
	}
}
