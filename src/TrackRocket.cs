/*
 * A rocket launched by a TrackRocketLauncher. It flies at TrackRocketVelocity, turning towards its
 * target car if it has one, else straight on. The first car it reaches other than its own suffers
 * the damage, unless invincible. It blows up there, or harmlessly after LifeTime seconds, and goes
 * back to its pool.
 */
using UnityEngine;

public class TrackRocket : MonoBehaviour
{
	public const float LifeTime = 3.0f;
	/// <summary>
	/// Distance to the target's centre at which the rocket counts as arrived.
	/// </summary>
	public const float HitDistance = 1.5f;

	private GameObject mPrefab;
	private GameObject mCar;
	private Transform mTarget;
	private float mDamage;
	private float mTimer;

	public void launch(GameObject prefab, GameObject car, Transform target, float damage)
	{
		mPrefab = prefab;
		mCar = car;
		mTarget = target;
		mDamage = damage;
		mTimer = 0.0f;
	}

	void Update()
	{
		float deltaTime = Time.deltaTime;
		float step = DocumentData.TrackRocketVelocity * deltaTime;
		Transform rocket = transform;
		if (mTarget != null)
		{
			Vector3 offset = mTarget.position - rocket.position;
			if (offset.magnitude <= step + HitDistance)
			{
				reach(mTarget.gameObject);
				return;
			}
			rocket.rotation = Quaternion.LookRotation(offset);
		}
		rocket.position += rocket.forward * step;
		mTimer += deltaTime;
		if (mTimer >= LifeTime)
		{
			explode();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		GameObject car = MonoUtils.fetchRigidbodyObjectFromParent(other.gameObject);
		if (car != null && car != mCar && car.GetComponent<GameCarFightData>() != null)
		{
			reach(car);
		}
	}

	void reach(GameObject car)
	{
		Weapon.hit(mCar, car, Weapons.WeaponType.TrackRocket, GameCarFightData.CarBody, mDamage);
		explode();
	}

	void explode()
	{
		Object.Destroy(Object.Instantiate(PrefabSources.GetCarExplosionPrefab(), transform.position, Quaternion.identity), 2.0f);
		Pools.free(mPrefab, gameObject);
	}
}
