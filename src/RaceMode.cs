using System.Collections.Generic;
using UnityEngine;

public class RaceMode
{
	public const int Circle_Race1 = 1;

	public const int Circle_Race2 = 2;

	private const float RaceCountTime = 0.1f;

	private float mTimer;

	private Vector3[] mPath;

	private bool[] finishLine;

	private int[] CarRound;

	private int mAchievedCarNumber;

	private List<Transform> mAllCars;

	private List<GameCarFightData> mAllGameCarFightData;

	private List<CarController> mAllCarController;

	private int[] currentPointIndexContainer;

	private int mCircle = 2;

	private bool mGameOver;

	private bool beginCountDown;

	private float CountDownTime = 9f;

	private float mCountDownTimer;

	private int PlayerIndex;

	public RaceMode(int circle, List<Transform> cars)
	{
		this.CountDownTime = 9f;
		this.mAllCars = cars;
		this.mAllGameCarFightData = new List<GameCarFightData>();
		this.mAllCarController = new List<CarController>();
		this.currentPointIndexContainer = new int[6];
		for (int i = 0; i < this.currentPointIndexContainer.Length; i++)
		{
			this.currentPointIndexContainer[i] = 0;
		}
		this.mCircle = circle;
		this.finishLine = new bool[6];
		this.CarRound = new int[6];
		TelraLia.DoodleArray.SetArray<bool>(this.finishLine, false);
		TelraLia.DoodleArray.SetArray<int>(this.CarRound, 1);
	}

	public int GetLap()
	{
		return this.mCircle;
	}

	public int GetPlayerRound()
	{
		return this.CarRound[this.PlayerIndex];
	}

	public bool isGameOver()
	{
		return this.mGameOver;
	}

	public void reset()
	{
		this.mTimer = 0f;
		this.mAchievedCarNumber = 0;
	}

	public void setPath(Vector3[] path)
	{
		this.mPath = path;
	}

	public void addCar(GameObject car)
	{
		GameCarFightData component = car.GetComponent<GameCarFightData>();
		this.mAllGameCarFightData.Add(component);
		if (component.driverNo <= 0)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				this.mAllCarController.Add(car.GetComponent<MobileCarController>());
			}
			else
			{
				this.mAllCarController.Add(car.GetComponent<AxisCarController>());
			}
			this.PlayerIndex = this.mAllCarController.Count - 1;
		}
		else
		{
			this.mAllCarController.Add(car.GetComponent<AICarController>());
		}
	}

	public float raceTime
	{
		get
		{
			return this.mTimer;
		}
		set
		{
			this.mTimer = value;
		}
	}

	public float leftTime
	{
		get
		{
			if (this.beginCountDown)
			{
				return this.CountDownTime - this.mCountDownTimer;
			}
			return 0f;
		}
	}

	public void checkFinishRace(GameObject car)
	{
		Transform transform = car.transform;
		int count = this.mAllCars.Count;
		for (int i = 0; i < count; i++)
		{
			if (transform == this.mAllCars[i])
			{
				int num = this.currentPointIndexContainer[i] / this.mPath.Length + 1;
				if (num >= this.mCircle)
				{
					num = this.mCircle;
				}
				this.CarRound[i] = num;
				if (this.currentPointIndexContainer[i] >= this.mCircle * this.mPath.Length && !this.mAllCarController[i].isStoped())
				{
					Message msg = default(Message);
					msg.what = 13;
					string str = CarInfos.getAICarDriverName(this.mAllGameCarFightData[i].driverNo);
					msg.str1 = str;
					this.mAchievedCarNumber++;
					msg.value1 = this.mCircle * this.mPath.Length * 100 + 10000 * (10 - this.mAchievedCarNumber);
					this.mAllCarController[i].stop();
					MessageControllCentercs.getInstance().sendMessage(msg);
					if (str == CarInfos.getPlayerDriverName())
					{
						this.mGameOver = true;
						LevelTaskData.GameTime = (int)this.mTimer;
						LevelTaskData.PlayerFinishRace = true;
					}
					else if (this.mAchievedCarNumber == count - 1)
					{
						this.beginCountDown = true;
					}
				}
			}
		}
	}

	public void update(float deltaTime)
	{
		if (this.beginCountDown)
		{
			this.mCountDownTimer += deltaTime;
			if (this.mCountDownTimer >= this.CountDownTime)
			{
				this.mGameOver = true;
				LevelTaskData.GameTime = (int)this.mTimer;
			}
		}
		int count = this.mAllCars.Count;
		for (int i = 0; i < count; i++)
		{
			if (!this.mAllCarController[i].isStoped() && this.currentPointIndexContainer[i] < this.mCircle * this.mPath.Length)
			{
				Transform transform = this.mAllCars[i];
				Vector3 position = transform.position;
				Vector3 b = this.mPath[this.currentPointIndexContainer[i] % this.mPath.Length];
				Vector3 vector = this.mPath[(this.currentPointIndexContainer[i] + 1) % this.mPath.Length];
				Vector2 vector2 = new Vector2(position.x - b.x, position.z - b.z);
				Vector2 normalized = new Vector2(vector.x - b.x, vector.z - b.z).normalized;
				int value = (int)Vector2.Dot(vector2, normalized);
				Message msg = default(Message);
				msg.what = 13;
				string str = CarInfos.getAICarDriverName(this.mAllGameCarFightData[i].driverNo);
				msg.str1 = str;
				msg.value1 = this.currentPointIndexContainer[i] * 100 + value;
				MessageControllCentercs.getInstance().sendMessage(msg);
				float num = RalbeNix.DistanceSquare(b.x, b.z, position.x, position.z);
				if (num < 225f)
				{
					this.currentPointIndexContainer[i] += 1;
				}
				else
				{
					float num2 = RalbeNix.DistanceSquare(vector.x, vector.z, position.x, position.z);
					if (num2 <= num)
					{
						this.currentPointIndexContainer[i] += 1;
					}
				}
			}
		}
	}
}
