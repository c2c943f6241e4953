/*
 * Base of every pickup item: the player's UseProp calls begin once isReady holds, and the
 * computer-driver variants call it themselves when their rule is met. The item sits under the car
 * that carries it; the helpers find that car and apply DocumentData's distance and angle rules.
 */
using UnityEngine;

public abstract class PropController : MonoBehaviour
{
	private GameObject mCar;

	public virtual bool isReady()
	{
		return false;
	}

	public virtual void begin()
	{
	}

	/// <summary>
	/// The car carrying this item: the nearest object above it with a rigidbody.
	/// </summary>
	protected GameObject getCar()
	{
		if (mCar == null)
		{
			mCar = MonoUtils.fetchRigidbodyObjectFromParent(gameObject);
		}
		return mCar;
	}

	/// <summary>
	/// Squared range of a launched weapon: 400 in the king-cup mode (1) and the duel (3), else
	/// BombLongestSqrDistance.
	/// </summary>
	protected static float launchSqrDistance()
	{
		int mode = GlobalManager.getModeIndex();
		if (mode == Mode.Mode_Cup)
		{
			return DocumentData.KingCupWeaponDistance;
		}
		if (mode == Mode.Mode_Death)
		{
			return DocumentData.DeadFightWeaponDistance;
		}
		return DocumentData.BombLongestSqrDistance;
	}

	/// <summary>
	/// Widest angle off the car's heading at which a computer driver fires: race 5, king cup 30,
	/// duel 70, else 25 degrees.
	/// </summary>
	protected static float attackAngle()
	{
		switch (GlobalManager.getModeIndex())
		{
			case Mode.Mode_Cup:
				return DocumentData.KingCupWeaponAngle;
			case Mode.Mode_Race:
				return DocumentData.Weapon_RaceAttackAngle;
			case Mode.Mode_Death:
				return DocumentData.DeadFightWeaponAngle;
		}
		return DocumentData.Weapon_CommonAttackAngle;
	}

	/// <summary>
	/// The car's current fight target when it is alive, within sqrDistance and within attackAngle
	/// of the car's heading; otherwise null.
	/// </summary>
	protected Transform targetInSight(float sqrDistance)
	{
		GameObject car = getCar();
		GameCarFight fight = car.GetComponent<GameCarFight>();
		Transform target = fight != null ? fight.getTarget() : null;
		if (target == null || target.GetComponent<GameCarFightData>().life <= 0.0f)
		{
			return null;
		}
		Vector3 offset = target.position - car.transform.position;
		if (offset.sqrMagnitude > sqrDistance || Vector3.Angle(car.transform.forward, offset) > attackAngle())
		{
			return null;
		}
		return target;
	}

	/// <summary>
	/// Whether another live car is within sqrDistance of the carrying car.
	/// </summary>
	protected bool carWithin(float sqrDistance)
	{
		GameObject car = getCar();
		foreach (GameCarFightData other in Object.FindObjectsOfType(typeof(GameCarFightData)))
		{
			if (other.gameObject != car && other.life > 0.0f
			    && (other.transform.position - car.transform.position).sqrMagnitude <= sqrDistance)
			{
				return true;
			}
		}
		return false;
	}
}
