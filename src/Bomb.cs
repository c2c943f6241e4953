/*
 * A bomb thrown by a BombLauncher, flying on its rigidbody. The first car it reaches other than its
 * own suffers the whole damage, unless invincible. It blows up there, or harmlessly after LifeTime
 * seconds, and goes back to its pool.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
	public const float LifeTime = 5.0f;

	private GameObject mPrefab;
	private GameObject mCar;
	private float mTotalDamage;
	private float mTimer;

	public void setPrefab(GameObject prefab)
	{
		mPrefab = prefab;
	}

	public void setCar(GameObject car)
	{
		mCar = car;
	}

	public void setTotalDamage(float damage)
	{
		mTotalDamage = damage;
	}

	void OnEnable()
	{
		mTimer = 0.0f;
	}

	void Update()
	{
		mTimer += Time.deltaTime;
		if (mTimer >= LifeTime)
		{
			explode();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		GameObject car = MonoUtils.fetchRigidbodyObjectFromParent(other.gameObject);
		if (car == null || car == mCar || car.GetComponent<GameCarFightData>() == null)
		{
			return;
		}
		Weapon.hit(mCar, car, Weapons.WeaponType.Bomb, GameCarFightData.CarBody, mTotalDamage);
		explode();
	}

	void explode()
	{
		Object.Destroy(Object.Instantiate(PrefabSources.GetCarExplosionPrefab(), transform.position, Quaternion.identity), 2.0f);
		Pools.free(mPrefab, gameObject);
	}
}
