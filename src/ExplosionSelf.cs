/*
 * The explode-self pickup: begin sets off a blast around the car. Every other car within
 * Weapon_ExplosionSelfSqrDistance loses all its life to it (unless invincible) and is thrown up
 * with SeaponExplosionSelfForceUp; the carrying car is unhurt. The item is then spent.
 */
using UnityEngine;

public class ExplosionSelf : PropController
{
	public override bool isReady()
	{
		return true;
	}

	public override void begin()
	{
		GameObject car = getCar();
		Vector3 position = car.transform.position;
		foreach (GameCarFightData other in Object.FindObjectsOfType(typeof(GameCarFightData)))
		{
			if (other.gameObject != car && other.life > 0.0f
			    && (other.transform.position - position).sqrMagnitude <= DocumentData.Weapon_ExplosionSelfSqrDistance)
			{
				// Damage is divided by armour, so this is more than the whole life.
				float damage = (other.life + 1.0f) * other.mCarBasicProperties.armor;
				if (Weapon.hit(car, other.gameObject, Weapons.WeaponType.ExplosionSelf, GameCarFightData.CarBody, damage))
				{
					other.rigidbody.AddForce(Vector3.up * DocumentData.SeaponExplosionSelfForceUp);
				}
			}
		}
		Object.Destroy(Object.Instantiate(PrefabSources.GetCarExplosionPrefab(), position, Quaternion.identity), 2.0f);
		gameObject.active = false;
	}
}
