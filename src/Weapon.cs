/*
 * The component on every prop a car carries. Awake reads the prop's properties; Weapons calls it
 * again once it has set the type. When a fixed prop's trigger touches another car, that car
 * suffers the prop's attack; bumpers also push it, the fallout ball swings and saws spark. The
 * prop's own car is the nearest object above it with a rigidbody.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public Weapons.WeaponType weaponType;

	private PropProperties mProperties;

	public void Awake()
	{
		// A Weapon added in code wakes once before its type is set, and None has no properties.
		if (weaponType != Weapons.WeaponType.None)
		{
			mProperties = PropInfo.getPropPropery(Weapons.transfer(weaponType));
		}
	}

	/// <summary>
	/// The PropInfo properties of this type, attack scaled for the level, as read by Awake.
	/// </summary>
	public PropProperties getProperties()
	{
		return mProperties;
	}

	/// <summary>
	/// Reads the properties anew, as the car respawns.
	/// </summary>
	public void reset()
	{
		Awake();
	}

	/// <summary>
	/// Unless target is invincible, it suffers damage from attacker's weapon of the given type on
	/// the given part, and attacker becomes its GameCarFight's attacker if it has none yet. Returns
	/// whether the hit was dealt.
	/// </summary>
	public static bool hit(GameObject attacker, GameObject target, Weapons.WeaponType type, string part, float damage)
	{
		GameCarFightData data = target.GetComponent<GameCarFightData>();
		Weapons weapons = target.GetComponent<Weapons>();
		if (data == null || (weapons != null && weapons.isInvincible()))
		{
			return false;
		}
		GameCarFight fight = target.GetComponent<GameCarFight>();
		if (fight != null && fight.attacker == null)
		{
			fight.attacker = attacker.transform;
		}
		data.suffer(attacker, type, part, damage, attacker.GetComponent<GameCarFightData>().mCarBasicProperties.maxAttack);
		return true;
	}

	/// <summary>
	/// Counts only a part of another car (its tag names the part); other props, tagged Weapon,
	/// and the own car are ignored.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		GameObject ownerCar = MonoUtils.fetchRigidbodyObjectFromParent(gameObject);
		GameObject car = MonoUtils.fetchRigidbodyObjectFromParent(other.gameObject);
		if (ownerCar == null || car == null || car == ownerCar || other.tag == CarBasicProperties.WeaponTag)
		{
			return;
		}
		if (!hit(ownerCar, car, weaponType, other.tag, mProperties.attack))
		{
			return;
		}
		Vector3 contact = other.ClosestPointOnBounds(transform.position);
		switch (weaponType)
		{
			case Weapons.WeaponType.Bounce:
			case Weapons.WeaponType.FrontShovelBumper:
			case Weapons.WeaponType.BounceForward2:
				ownerCar.GetComponent<Weapons>().bound(car.rigidbody, contact);
				break;
			case Weapons.WeaponType.FalloutBall:
				ownerCar.GetComponent<Weapons>().falloutAttack();
				break;
			case Weapons.WeaponType.SmallElectricSaw:
			case Weapons.WeaponType.BigElectricSaw:
			case Weapons.WeaponType.DoubleWingSaw:
			case Weapons.WeaponType.DoubleWingSaw2:
				ownerCar.GetComponent<CarEffect>().startSawEffect(contact);
				break;
		}
	}
}
