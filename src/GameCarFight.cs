/*
 * Chooses which opposing car this car should attack. setup fills three lists of the other cars:
 * their transforms, their GameCarFight and their GameCarFightData, kept index-aligned. Start picks
 * a strategy object by game mode, and findTarget and findTargetAnyway hand the search to it. The
 * strategies read those lists, gather the cars they may pick in the shared list candidates and store their
 * pick in target, which retreat clears. setup must run before any search, or the lists are empty
 * and no target is found.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCarFight : MonoBehaviour
{
	/// <summary>
	/// This is the squared radius (400), so the distance test needs no square root. A car 12 units
	/// away along x and 16 along z is at 144 + 256 = 400 and still counts.
	/// </summary>
	private const float ClosestDistanceSquareMode1 = 20.0f * 20.0f;
	
    public enum CarType
    {
        AI,
        Player
    }

    private List<Transform> otherCars;
    private List<GameCarFight> otherCarsGameFight;
    private List<GameCarFightData> otherCarsGameFightData;
    private List<Transform> candidates;

    public CarType carType;
    private Transform playerCarCollections;
    private GameObject playerCar;
    private Transform target;      
    private Transform mAttacker;
                
    private FightStrategy mFightStrategy;

    public Transform attacker
    {
        get {
            return mAttacker;
        }
        set {
            mAttacker = value;
        }
    } 

    void Awake()
    {
        otherCars = new List<Transform>();
        otherCarsGameFight = new List<GameCarFight>();
        otherCarsGameFightData = new List<GameCarFightData>();
        candidates = new List<Transform>();
    }

    /// <summary>
    /// In mode 3, driver number 2 gets the nearest-first strategy and every other driver gets the
    /// Mode2 strategy. Every other mode uses the nearest-first strategy. GameCarFightData must be
    /// on the same object.
    /// </summary>
    void Start()
    {
        var mode = GlobalManager.getModeIndex();
        if (mode == Mode.Mode_Death)
        {
            if(GetComponent<GameCarFightData>().driverNo == 2)
            {
                mFightStrategy = new FightStrategyMode1(this); 
            }
            else
            {
                mFightStrategy = new FightStrategyMode2(this);
            }
        }
        else if(mode == Mode.Mode_Combat)
        {
            mFightStrategy = new FightStrategyMode1(this);       		
        }
        else if(mode == Mode.Mode_Cup)
        {
            mFightStrategy = new FightStrategyMode1(this);       		
        }
        else
        {
            mFightStrategy = new FightStrategyMode1(this);
        }
    }

    public List<Transform> getOtherCars()
    {
        return otherCars;
    }

    public List<GameCarFightData> getOtherCarGameCarFightDatas()
    {
        return otherCarsGameFightData;
    }

    /// <summary>
    /// Skips this car and cars already listed, so calling it again only appends new ones. The three
    /// lists grow together, so index i names the same car in each, and the strategies rely on that.
    /// </summary>
    public void setup(List<GameObject> allCars)
    {
        for (int i = 0, n = allCars.Count; i != n; i++)
        {
            var car = allCars[i].transform;
            if (car != transform)
            {
                if (!otherCars.Contains(car))
                {
                    otherCars.Add(car);
                    otherCarsGameFight.Add(car.GetComponent<GameCarFight>());
                    otherCarsGameFightData.Add(car.GetComponent<GameCarFightData>());
                }
            }
        }
    }

    public Transform getTarget()
    {
        return target;
    }

    /// <summary>
    /// Clears both target and attacker, so the next findTarget call chooses afresh.
    /// </summary>
    public void retreat()
    {
        if (target != null)
        {
            target = null;
        }

        mAttacker = null;
    }

    public Transform findTargetAnyway()
    {
		return mFightStrategy.findTargetAnyway();
    }

    public Transform findTarget()
    {
		return mFightStrategy.findTarget();
    }
	
	abstract internal class FightStrategy
	{
		protected GameCarFight mGameCarFight;
		protected Transform mCachedTransform;
		
		abstract public Transform findTargetAnyway();
		abstract public Transform findTarget();
		
		public FightStrategy(GameCarFight gameCarFight) {
			mGameCarFight = gameCarFight;
			mCachedTransform = gameCarFight.transform;
		}
	}
	
	internal class FightStrategyMode2 : FightStrategy
	{
		public FightStrategyMode2(GameCarFight gameCarFight) : base(gameCarFight) {
		}
		
		public override Transform findTargetAnyway()
		{
			return findTarget();
		}
		
		/// <summary>
		/// Returns the first live car in list order whose driver number is zero or below, or null
		/// if there is none. Distance and direction play no part.
		/// </summary>
		public override Transform findTarget()
		{
			{
				var count = mGameCarFight.otherCars.Count;
				for (int i = 0; i < count; i++)
				{
					var car = mGameCarFight.otherCars[i];
					var data = mGameCarFight.otherCarsGameFightData[i];
					if (data.life <= 0.0f)
						continue;
					if (data.driverNo <= 0)
					{
						return car;
					}
				}
			}
			return null;
		}		
	}
	
	internal class FightStrategyMode1 : FightStrategy
	{
		public FightStrategyMode1(GameCarFight gameCarFight) : base(gameCarFight) {
		}
		
		/// <summary>
		/// Appends to candidates, without clearing it first, every live car within the given squared XZ
		/// distance whose position, passed through this car's InverseTransformPoint, has a z of at
		/// least 3.
		/// </summary>
		private void search(float distanceSquare)
		{
			var count = mGameCarFight.otherCars.Count;
			for (int i = 0; i < count; i++)
			{
				var car = mGameCarFight.otherCars[i];
				var data = mGameCarFight.otherCarsGameFightData[i];
				if (data.life <= 0.0f)
					continue;
				
				var carPosition = car.position;
				var position = mCachedTransform.position;
				float carDistanceSquare = RalbeNix.DistanceSquare(carPosition.x, carPosition.z, position.x, position.z);
				if (carDistanceSquare <= distanceSquare)
				{
					if(mCachedTransform.InverseTransformPoint(carPosition).z >= 3)
					{
						mGameCarFight.candidates.Add(car);
					}
				}
			}
		}
		
		/// <summary>
		/// Falls back to any car with life above zero, ignoring distance and direction, only when
		/// findTarget leaves target null. If target already holds a car, that car is returned.
		/// </summary>
		public override Transform findTargetAnyway()
		{		 
			Transform car = findTarget();
			float minLife = 0.0f;
			if ( car == null) {
				mGameCarFight.candidates.Clear();
				{
					var count = mGameCarFight.otherCars.Count;
					for (int i = 0; i < count; i++)
					{
						var otherCar = mGameCarFight.otherCars[i];  
						var data = mGameCarFight.otherCarsGameFightData[i];

	                    if (data.life <= minLife)
	                        continue;
						
		                mGameCarFight.candidates.Add(otherCar);
					}
				}
				if (mGameCarFight.candidates.Count > 0) {
					randomTarget();
				}
			}		
	        
	        return mGameCarFight.target;
		}
		
		/// <summary>
		/// Tries the 20-unit radius first and widens to every distance only when nothing qualifies.
		/// If no live car passes the z test at any distance, target keeps its previous value, which
		/// may be a car that has since been destroyed.
		/// </summary>
		public override Transform findTarget()
		{			 
			mGameCarFight.candidates.Clear();
			search(ClosestDistanceSquareMode1);
			
			if(mGameCarFight.candidates.Count > 0)
			{
				randomTarget();
			}
			else
			{
				mGameCarFight.candidates.Clear();   
				search(float.MaxValue);	            	
				randomTarget();
			}
			
	        return mGameCarFight.target;
		}
		
		/// <summary>
		/// Stores in target one entry of candidates, chosen with RalbeNix.random over 0 to Count - 1. An
		/// empty candidates leaves target unchanged.
		/// </summary>
		private void randomTarget()
		{
			if (mGameCarFight.candidates.Count > 0)
	        {
				var index = RalbeNix.random(0, mGameCarFight.candidates.Count);
                mGameCarFight.target = mGameCarFight.candidates[index];
            } 
		}
	}
}
