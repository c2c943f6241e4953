/*
 * Launches a pooled bomb from a fixed local offset on the owner car when begin is called, then
 * deactivates its own object. The weapon and owner car are cached on enable and again in begin.
 */
using UnityEngine;

public class BombLauncher :PropController
{
	private void OnEnable ()
	{
		loadParas ();
	}
	
	private float bombLocalZ = -1;
	
	void loadParas ()
	{
		if (mWeapon == null) {
			mWeapon = GetComponent<Weapon> ();
		}
		if (mOwnerCar == null) {
			mOwnerCar = MonoUtils.fetchRigidbodyObjectFromParent(gameObject);
		}
	}
	
	public override bool isReady ()
	{
		return true;
	}
	
	public override void begin ()
	{
		loadParas ();
		
		// A value of -1 marks the offset as not yet looked up for this instance.
		if (bombLocalZ <0.0f) {
			bombLocalZ = PropData.getBombLocalZ  (mOwnerCar.GetComponent<GameCarFightData> ().AICarType);
		}
		
		GameObject bombPrefab = PrefabSources.GetBombPrefab ();
		GameObject bomb = Pools.obtain (bombPrefab);
		
		bomb.transform.position = mOwnerCar.transform.TransformPoint (0.0f, 1.2f, bombLocalZ);
		Vector3 veloDir = mOwnerCar.transform.rotation *(new Vector3(0f, 0.35f ,0.08f));
		
		Bomb bombController = bomb.GetComponent<Bomb>();
		
		bombController.setPrefab (bombPrefab);
		bombController.setCar(mOwnerCar);
		bombController.setTotalDamage(mWeapon.getProperties().attack);

		Rigidbody bombRigidbody = bomb.rigidbody;
		bombRigidbody.angularVelocity = Vector3.zero;
		
		Vector3 carVelocity = mOwnerCar.rigidbody.velocity;

		// Flips the car velocity when it points against the launch direction, so the speed boost
		// never opposes the launch force.
		if (Vector3.Dot (carVelocity, veloDir) < 0.0f) {
			carVelocity = - carVelocity;
		}

		// A stopped car gives a zero normalized vector, so the bomb then moves only from the added
		// force.
		bombRigidbody.velocity = carVelocity + carVelocity.normalized*20.0f;
		bombRigidbody.AddForce (veloDir * 1800.0f);
		
		gameObject.active = false;


	}
	
	private Weapon mWeapon;
	private GameObject mOwnerCar;
	
	void Update ()
	{
	
	}
}
