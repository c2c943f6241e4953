using System.Collections.Generic;
using UnityEngine;

public class Mode : MonoBehaviour
{
	private const string ModeCombatName = "COMBAT";

	private const string ModeCupName = "KINDOM";

	private const string ModeRaceName = "RACE";

	private const string ModeDeath = "DUEL";

	public const int Mode_Combat = 0;

	public const int Mode_Cup = 1;

	public const int Mode_Race = 2;

	public const int Mode_Death = 3;

	public const float Mode_CombatTime1 = 90f;

	public const float Mode_CombatTime2 = 60f;

	private float Mode_CombatTime = 90f;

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

	public static string GetModeName(int modeIndex)
	{
		string result = null;
		switch (modeIndex)
		{
		case 0:
			result = "COMBAT";
			break;
		case 1:
			result = "KINDOM";
			break;
		case 2:
			result = "RACE";
			break;
		case 3:
			result = "DUEL";
			break;
		}
		return result;
	}

	public bool IsModeRace()
	{
		return GlobalManager.getModeIndex() == 2;
	}

	private void InitDeathMode()
	{
		if (GlobalManager.getModeIndex() == 3 && this.mDeathMode == null)
		{
			this.mDeathMode = new DeathMode();
		}
	}

	private void initRaceMode()
	{
		if (this.mAllCars == null)
		{
			this.mAllCars = new List<Transform>();
		}
		if (GlobalManager.getModeIndex() == 2 && this.mRaceMode == null)
		{
			int num = GlobalManager.getUnitySceneIndex();
			int circle = 1;
			if (num == 3)
			{
				circle = 2;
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
		if (GlobalManager.getLevelNo() <= 2)
		{
			this.Mode_CombatTime = 60f;
		}
		this.setMode(GlobalManager.getModeIndex());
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

	public float timeInfo
	{
		get
		{
			if (this.mGameMode == 0)
			{
				return this.Mode_CombatTime - this.mTimer;
			}
			if (this.mGameMode == 1)
			{
				return 120f - this.mTimer;
			}
			if (this.mGameMode == 2)
			{
				return this.mTimer;
			}
			return 300f - this.mTimer;
		}
	}

	public float countdown
	{
		get
		{
			if (this.mGameMode == 2)
			{
				return this.mRaceMode.leftTime;
			}
			return this.timeInfo;
		}
	}

	private void Update()
	{
		if (this.mGameOver || GlobalManager.GetGuideInGame())
		{
			return;
		}
		float deltaTime = Time.deltaTime;
		this.mTimer += deltaTime;
		if (this.mGameMode == 0)
		{
			if (this.mTimer >= this.Mode_CombatTime)
			{
				this.GameOver();
			}
		}
		else if (this.mGameMode == 1)
		{
			if (this.mTimer >= 120f)
			{
				this.GameOver();
			}
		}
		else if (this.mRaceMode != null)
		{
			this.mRaceMode.raceTime = this.mTimer;
			this.mRaceMode.update(deltaTime);
			if (this.mRaceMode.isGameOver())
			{
				this.GameOver();
			}
		}
		else if (this.mGameMode == 3)
		{
			if (this.mTimer >= 300f)
			{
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
		if (!this.mGameOver)
		{
			this.mGameOver = true;
			Message msg = default(Message);
			msg.what = 3;
			GameData.GameOver = true;
			if (this.mDeathMode != null)
			{
				msg.value1 = ((!this.mDeathMode.success) ? 0 : 1);
			}
			MessageControllCentercs.getInstance().sendMessage(msg);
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
