/*
 * Tracks lap progress of up to six cars along a waypoint path and decides when a race ends. A
 * car's index in the shared car list also indexes the per-car arrays and the fight-data and
 * controller lists, so cars must reach addCar in the order they join that list. update advances
 * each car's cumulative waypoint count and broadcasts a progress score. checkFinishRace turns that
 * count into a lap, stops finishers, and ends the race when the player finishes or when the
 * countdown that starts after the others finish runs out.
 */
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

	/// <summary>
	/// The path must be non-empty and set before update or checkFinishRace, which divide by its
	/// length and take modulo by it.
	/// </summary>
	public void setPath(Vector3[] path)
	{
		this.mPath = path;
	}

	public void addCar(GameObject car)
	{
		GameCarFightData data = car.GetComponent<GameCarFightData>();
		this.mAllGameCarFightData.Add(data);
		if (data.driverNo <= 0)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				this.mAllCarController.Add(car.GetComponent<MobileCarController>());
			}
			else
			{
				this.mAllCarController.Add(car.GetComponent<AxisCarController>());
			}
			// The last car added with driverNo zero or less is the one GetPlayerRound reports on.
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
		Transform carTransform = car.transform;
		int count = this.mAllCars.Count;
		for (int i = 0; i < count; i++)
		{
			if (carTransform == this.mAllCars[i])
			{
				// The count covers waypoints passed across all laps. For example, a 20-point path
				// and a count of 25 gives 25 / 20 + 1 = 2, clamped to the lap total.
				int round = this.currentPointIndexContainer[i] / this.mPath.Length + 1;
				if (round >= this.mCircle)
				{
					round = this.mCircle;
				}
				this.CarRound[i] = round;
				// The stopped check lets each car finish only once.
				if (this.currentPointIndexContainer[i] >= this.mCircle * this.mPath.Length && !this.mAllCarController[i].isStoped())
				{
					Message msg = default(Message);
					msg.what = Message.Msg_UpdateScore;
					string driverName = CarInfos.getAICarDriverName(this.mAllGameCarFightData[i].driverNo);
					msg.str1 = driverName;
					this.mAchievedCarNumber++;
					// Finishers outrank cars still racing. With 2 laps of 20 points, the first
					// finisher gets 4000 + 90000 = 94000 and the second 84000, while a racer at
					// count 39 scores about 3900 plus its progress.
					msg.value1 = this.mCircle * this.mPath.Length * 100 + 10000 * (10 - this.mAchievedCarNumber);
					this.mAllCarController[i].stop();
					MessageControllCentercs.getInstance().sendMessage(msg);
					if (driverName == CarInfos.getPlayerDriverName())
					{
						this.mGameOver = true;
						LevelTaskData.GameTime = (int)this.mTimer;
						LevelTaskData.PlayerFinishRace = true;
					}
					else if (this.mAchievedCarNumber == count - 1)
					{
						// When every car but one has finished, a countdown starts for the last
						// car.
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
			// After CountDownTime (9 s) the race ends even if the player has not finished.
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
				Vector3 position = this.mAllCars[i].position;
				// Modulo wraps the cumulative count onto the path, so later laps reuse the same
				// waypoints. Only x and z are used.
				Vector3 point = this.mPath[this.currentPointIndexContainer[i] % this.mPath.Length];
				Vector3 nextPoint = this.mPath[(this.currentPointIndexContainer[i] + 1) % this.mPath.Length];
				Vector2 offset = new Vector2(position.x - point.x, position.z - point.z);
				Vector2 direction = new Vector2(nextPoint.x - point.x, nextPoint.z - point.z).normalized;
				// Projects the car's offset from the current waypoint onto the segment direction,
				// truncated to whole units, to rank cars between waypoints.
				int progress = (int)Vector2.Dot(offset, direction);
				Message msg = default(Message);
				msg.what = Message.Msg_UpdateScore;
				msg.str1 = CarInfos.getAICarDriverName(this.mAllGameCarFightData[i].driverNo);
				msg.value1 = this.currentPointIndexContainer[i] * 100 + progress;
				MessageControllCentercs.getInstance().sendMessage(msg);
				float sqrDistance = RalbeNix.DistanceSquare(point.x, point.z, position.x, position.z);
				// A car advances at most one waypoint per frame: when it is close enough to the
				// current point, or when the next point is no farther away than the current one.
				if (sqrDistance < DocumentData.RaceModeNextPatrolDistanceSqr)
				{
					this.currentPointIndexContainer[i] += 1;
				}
				else
				{
					float nextSqrDistance = RalbeNix.DistanceSquare(nextPoint.x, nextPoint.z, position.x, position.z);
					if (nextSqrDistance <= sqrDistance)
					{
						this.currentPointIndexContainer[i] += 1;
					}
				}
			}
		}
	}
}
