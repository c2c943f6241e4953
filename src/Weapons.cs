/*
 * Equips a car with two kinds of weapon objects and toggles them on and off. Fixed attachments
 * come from CarEquipDataContainer.Equip. Pickup items are built by CreateGameObject and get a
 * player or computer-driver component, chosen by driverNo. Each object is created once, cached in
 * a field, and only activated or deactivated after that. arm records non-pickup types in
 * allCurrentWeapons so that reset can deactivate everything and rebuild that loadout. Start must
 * run before any pickup is armed, because IsPlayer reads the fight data it loads. bound and
 * boundUp push a colliding car according to which front attachment is active, and the two transfer
 * overloads convert between WeaponType and integer codes.
 */
using UnityEngine;
using System.Collections.Generic;
using TelraLia;

/// <summary>
/// Weapons on a car.
/// </summary>
public class Weapons:MonoBehaviour
{
		/// <summary>
	/// The actual weapons.
	/// </summary>
	public enum WeaponType
	{
		None = 0,
		Spike = 1,
		SpikeBroken = 2,
		Sphere = 3,
		FalloutBall = 4,
		Bounce = 5,
		NO2 = 6,
		Rocket = 7,
		Invincible = 8,
		Bomb = 9,
		TrackRocket = 10,
		ThickNail = 11,
		ThickBumper = 12,
		ShovelBumper = 13,
		FrontShovelBumper = 14,
		SmallElectricSaw = 15,
		BigElectricSaw = 16,
		DoubleWingSaw = 17,
		ExplosionSelf = 18,
		SlowLight = 19,
		DoubleWingSaw2 = 20,
		BounceForward2 = 21,
		Bumper2 = 22,
		
		
	}
	
	/// <summary>
	/// Each GameObject field caches one equipped weapon: it is created on the first arm and only
	/// toggled active afterwards. The mHas flags are set by arm and never set back to false here,
	/// so their readers also check the object's active state.
	/// </summary>
	GameObject spike;
	GameObject fallout;
	FalloutAnimationController mFalloutAnimationController;
	bool mHasFallout = false;
	
	GameObject bounce;
	bool mHasBounce = false;
	GameObject bounceUp;
	BounceUpAnimationController mBounceUpAnimationController;
	bool mHasBounceUp = false;
	GameObject bounceForward2;
	bool mHasBounceForward2 = false;
	
	GameObject thickNail;
	GameObject thickBumper;
	GameObject shovelBumper;
	GameObject smallElectricSaw;
	GameObject bigElectricSaw;
	GameObject doubleWingElectricSaw;
	GameObject doubleWingElectricSaw2;
	GameObject bumper2;
	
	GameObject NO2;
	
	GameObject invincible;
	bool mHasInvincible = false;
	
	/// <summary>
	/// Set for the front-mounted attachment types; resetWeapon does not clear it.
	/// </summary>
	bool mHasFrontWeapon = false;
	
	GameObject bombLaucher;
	GameObject trackRocket;
	
	GameObject explosionSelf;
	
	/// <summary>
	/// All weapons for this cars
	/// </summary>
	Weapon[] mAllWeapons;

	/// <summary>
	/// The invincible.
	/// </summary>
	Invincible mInvincible;

	/// <summary>
	/// The m motion blur controller.
	/// </summary>
	MotionBlurController mMotionBlurController;
	
	/// <summary>
	/// Non-pickup types armed so far, with no duplicates; reset re-arms them in insertion order.
	/// Created lazily by initCurrentWeapons.
	/// </summary>
	List<WeaponType> allCurrentWeapons = null;
	private GameCarFightData mGameCarFightData;
	private UseProp mUseProp;
	public Transform weaponObjectsContainer;
	/// <summary>
	/// Invoked only for computer-driven cars when a pickup is armed; each callback receives the
	/// pickup's GameObject.
	/// </summary>
	private List<WeaponLauncherMgr.SetPropCallBack> mSetPropCallBacks = new List<WeaponLauncherMgr.SetPropCallBack>();
	
	public void AddSetPropCallBack(WeaponLauncherMgr.SetPropCallBack callback)
	{
		mSetPropCallBacks.Add(callback);
	}
	
	private void initCurrentWeapons()
	{
		// Lazy creation lets arm and reset run in any order relative to Start.
		if(allCurrentWeapons == null)
		{
			allCurrentWeapons = new List<WeaponType> ();
		}
	}
	
	/// <summary>
	/// With None, everything is deactivated and nothing is recorded. With pickup true, the other
	/// pickup items are deactivated first so only one is active, and the type is not recorded, so
	/// reset does not bring it back.
	/// </summary>
	public void arm(WeaponType type, bool pickup)
	{
		if (WeaponType.None == type)
		{
			resetWeapon();
			return;
		}
		
		initCurrentWeapons();
		if(pickup)
		{
			RemoveAllPickUpWeapons();
		}
		
		// SpikeBroken, Sphere, Rocket and SlowLight have no case, so nothing is equipped for them,
		// but with pickup false they are still recorded.
		switch (type)
		{
			case WeaponType.None:
				break;
			case WeaponType.Spike:
				armSpike();
				mHasFrontWeapon = true;
				break;
			case WeaponType.FalloutBall:
				armFalloutBall();
				mHasFallout = true;
				break;
			case WeaponType.Bounce:
				armBounce();
				mHasFrontWeapon = true;
				mHasBounce = true;
				break;
			case WeaponType.NO2:
				armNO2();
				break;
			case WeaponType.Invincible:
				armInvincible();
				break;
			case WeaponType.Bomb:
				armBombLauncher();
				break;
			case WeaponType.TrackRocket:
				armTrackRocketLauncher();
				break;
			case WeaponType.ThickNail:
				armThickNail();
				mHasFrontWeapon = true;
				break;
			case WeaponType.ThickBumper:
				armThickBumper();
				mHasFrontWeapon = true;
				break;
			case WeaponType.ShovelBumper:
				armShovelBumper();
				mHasFrontWeapon = true;
				break;
			case WeaponType.FrontShovelBumper:
				armBounceUp();
				mHasFrontWeapon = true;
				mHasBounceUp = true;
				break;
			case WeaponType.SmallElectricSaw:
				armSmallElectricSaw();
				mHasFrontWeapon = true;
				break;
			case WeaponType.BigElectricSaw:
				armBigElectricSaw();
				mHasFrontWeapon = true;
				break;
			case WeaponType.DoubleWingSaw:
				armDoubleWingElectricSaw();
				break;
			case WeaponType.ExplosionSelf:
				armExplosionSelf();
				break;
			case WeaponType.DoubleWingSaw2:
				armDoubleWingElectricSaw2();
				break;
			case WeaponType.BounceForward2:
				armBounceForward2();
				mHasFrontWeapon = true;
				mHasBounceForward2 = true;
				break;
			case WeaponType.Bumper2:
				armBumper2();
				mHasFrontWeapon = true;
				break;
		}
		// Example: arm(Spike) twice records Spike once; arm(NO2, true) records nothing.
		if(!pickup && !allCurrentWeapons.Contains(type))
		{
			allCurrentWeapons.Add(type);
		}
	}

	public bool HasFrontWeapon()
	{
		return mHasFrontWeapon;
	}
	
	/// <summary>
	/// Arm the specified type.
	/// </summary>
	/// <param name='type'>
	/// Type.
	/// </param>
	public void arm(WeaponType type)
	{
		// Arms as a non-pickup, so the type is recorded; reset replays the loadout through this
		// overload.
		arm(type, false);
	}

	/// <summary>
	/// Arms the fallout ball.
	/// </summary>
	void armFalloutBall()
	{
		if (null == fallout)
		{
			// The animation controller is looked up once, at creation, so later falloutAttack
			// calls reuse it.
			fallout = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.FalloutBall);
			mFalloutAnimationController = fallout.GetComponentInChildren<FalloutAnimationController>();
		}
		// SetActiveRecursively also activates the children, unlike setting active, which some
		// other attachments use.
		fallout.SetActiveRecursively(true);
	}

	/// <summary>
	/// Arms the spike.
	/// </summary>
	void armSpike()
	{
		if (null == spike)
		{
			spike = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.Spike);
		}
		spike.active = true;
	}

	/// <summary>
	/// Arms the bounce.
	/// </summary>
	void armBounce()
	{
		if (null == bounce)
		{
			bounce = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.Bounce);
		}
		bounce.SetActiveRecursively(true);
	}

	/// <summary>
	/// Removes the bounce.
	/// </summary>
	void removeBounce()
	{
		if (bounce != null)
		{
			bounce.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Arms the shovel bumper.
	/// </summary>
	void armShovelBumper()
	{
		if (null == shovelBumper)
		{
			shovelBumper = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.ShovelBumper);
		}
		shovelBumper.active = true;
	}

	/// <summary>
	/// Removes the shovel bumper.
	/// </summary>
	void removeShovelBumper()
	{
		if (null != shovelBumper)
		{
			shovelBumper.active = false;
		}
	}
	
	/// <summary>
	/// Arms the bounce up.
	/// </summary>
	void armBounceUp()
	{
		if (null == bounceUp)
		{
			bounceUp = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.FrontShovelBumper);
			// Searched among all children of the car, not only within bounceUp.
			mBounceUpAnimationController = base.GetComponentInChildren<BounceUpAnimationController>();
		}
		bounceUp.SetActiveRecursively(true);
	}

	/// <summary>
	/// Removes the bounce up.
	/// </summary>
	void removeBounceUp()
	{
		if (null != bounceUp)
		{
			bounceUp.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Arms the NO2.
	/// </summary>
	void armNO2()
	{
		ArmPickUpWeapon( GetNo2() );
	}

	/// <summary>
	/// Removes the NO2.
	/// </summary>
	void removeNO2()
	{
		// Only ends the effect held by the NO2 object's MotionBlurController or AIN2O; the NO2
		// object itself stays active.
		if (null != NO2)
		{
			fetchMotionBlurController();
			mMotionBlurController.end();
		}
	}

	/// <summary>
	/// Arms the invincible.
	/// </summary>
	void armInvincible()
	{
		ArmPickUpWeapon( GetInvincible() );
	}
	
	void removeInvincible()
	{
		if (null != invincible)
		{
			invincible.active = false;
		}
	}
	
	/// <summary>
	/// Arms the bomb launcher.
	/// </summary>
	void armBombLauncher()
	{
		ArmPickUpWeapon(GetBombLauncher());
	}

	/// <summary>
	/// Removes the bomb launcher.
	/// </summary>
	void removeBombLauncher()
	{
		if (null != bombLaucher)
		{
			bombLaucher.active = false;
		}
	}
	
	/// <summary>
	/// Arms the track rocket launcher.
	/// </summary>
	void armTrackRocketLauncher()
	{
		ArmPickUpWeapon( GetTrackRocketLauncher() );
	}

	/// <summary>
	/// Removes the track rocket launcher
	/// </summary>
	void removeTrackRocketLauncher()
	{
		if (null != trackRocket)
		{
			trackRocket.active = false;
		}
	}

	/// <summary>
	/// Arms the explosion self.
	/// </summary>
	public void armExplosionSelf()
	{
		ArmPickUpWeapon( GetExplosionSelf() );
	}

	/// <summary>
	/// Removes the explosion self.
	/// </summary>
	public void removeExplosionSelf()
	{
		if (null != explosionSelf)
		{
			explosionSelf.active = false;
		}
	}
	
	/// <summary>
	/// Arms the pick up weapon.
	/// </summary>
	/// <param name='weapon'>
	/// Weapon.
	/// </param>
	private void ArmPickUpWeapon(GameObject weapon)
	{
		// For the player, the item's PropController is handed to UseProp, which exists only for
		// player cars. For computer drivers it goes to every registered callback. IsPlayer
		// dereferences mGameCarFightData, which is loaded in Start.
		weapon.active = true;
		if( IsPlayer() )
		{ 
			if( mUseProp != null )
			{
				mUseProp.SetPropController(weapon.GetComponent<PropController>());
			}
		}
		else
		{
			foreach(WeaponLauncherMgr.SetPropCallBack callback in mSetPropCallBacks)
			{
				callback( weapon );
			}
		}
	}

	/// <summary>
	/// Determines whether this instance is invincible.
	/// </summary>
	public bool isInvincible()
	{
		// mInvincible is assigned when the invincible object is first created, in the same call
		// that sets mHasInvincible, so the second operand runs only once it exists.
		return mHasInvincible && mInvincible.isInvincible();
	}
	
	/// <summary>
	/// Arms the thick nail.
	/// </summary>
	void armThickNail()
	{
		if (null == thickNail)
		{
			thickNail = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.ThickNail);
		}
		thickNail.active = true;
	}

	/// <summary>
	/// Removes the thick nail.
	/// </summary>
	void removeThickNail()
	{
		if (thickNail != null)
		{
			thickNail.active = false;
		}
	}

	/// <summary>
	/// Arms the thick bumper.
	/// </summary>
	void armThickBumper()
	{
		if (null == thickBumper)
		{
			thickBumper = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.ThickBumper);
		}
		thickBumper.active = true;
	}
	
	/// <summary>
	/// Removes the thick bumper.
	/// </summary>
	void removeThickBumper()
	{
		if (thickBumper != null)
		{
			thickBumper.active = false;
		}
	}
	
	/// <summary>
	/// Arms the small electric saw.
	/// </summary>
	void armSmallElectricSaw()
	{
		if (null == smallElectricSaw)
		{
			smallElectricSaw = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.SmallElectricSaw);
		}
		smallElectricSaw.SetActiveRecursively(true);
	}

	/// <summary>
	/// Removes the small electric saw.
	/// </summary>
	void removeSmallElectricSaw()
	{
		if (smallElectricSaw != null)
		{
			smallElectricSaw.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Arms the big electric saw.
	/// </summary>
	void armBigElectricSaw()
	{
		if (null == bigElectricSaw)
		{
			bigElectricSaw = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.BigElectricSaw);
		}
		bigElectricSaw.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Removes the big electric saw.
	/// </summary>
	void removeBigElectricSaw()
	{
		if (null != bigElectricSaw)
		{
			bigElectricSaw.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Arms the double wing electric saw.
	/// </summary>
	void armDoubleWingElectricSaw()
	{
		if (null == doubleWingElectricSaw)
		{
			doubleWingElectricSaw = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.DoubleWingSaw);
		}
		doubleWingElectricSaw.SetActiveRecursively(true);
	}

	/// <summary>
	/// Arms the double wing electric saw2.
	/// </summary>
	void armDoubleWingElectricSaw2()
	{
		if (null == doubleWingElectricSaw2)
		{
			doubleWingElectricSaw2 = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.DoubleWingSaw2);
		}
		doubleWingElectricSaw2.SetActiveRecursively(true);
	}

	/// <summary>
	/// Arms the bounce forward2.
	/// </summary>
	void armBounceForward2()
	{
		if (null == bounceForward2)
		{
			bounceForward2 = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.BounceForward2);
		}
		bounceForward2.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Arms the bumper2.
	/// </summary>
	void armBumper2()
	{
		if (null == bumper2)
		{
			bumper2 = CarEquipDataContainer.Equip(base.transform, GetWeaponsTranform(), WeaponType.Bumper2);
		}
		bumper2.SetActiveRecursively(true);
	}

	/// <summary>
	/// Removes the double wing electric saw.
	/// </summary>
	void removeDoubleWingElectricSaw()
	{
		if (null != doubleWingElectricSaw)
		{
			doubleWingElectricSaw.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Removes the double wing electric saw2.
	/// </summary>
	void removeDoubleWingElectricSaw2()
	{
		if (null != doubleWingElectricSaw2)
		{
			doubleWingElectricSaw2.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Removes the bounce forward2.
	/// </summary>
	void removeBounceForward2()
	{
		if (null != bounceForward2)
		{
			bounceForward2.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Removes the bumper2.
	/// </summary>
	void removeBumper2()
	{
		if (null != bumper2)
		{
			bumper2.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Removes the spike.
	/// </summary>
	public void removeSpike()
	{
		if (null != spike)
		{
			spike.active = false;
		}
	}

	/// <summary>
	/// Removes the fallout ball.
	/// </summary>
	public void removeFalloutBall()
	{
		if (null != fallout)
		{
			fallout.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Resets the weapon.
	/// </summary>
	public void resetWeapon()
	{
		// Deactivates every equipped object but leaves allCurrentWeapons and the mHas flags
		// unchanged.
		removeSpike();
		removeFalloutBall();
		removeBounce();
		removeNO2();
		
		removeInvincible();
		removeTrackRocketLauncher();
		removeBombLauncher();
		removeThickNail();
		removeThickBumper();
		removeShovelBumper();
		removeBounceUp();
		removeSmallElectricSaw();
		removeBigElectricSaw();
		removeDoubleWingElectricSaw();
		removeExplosionSelf();
		removeBumper2();
		removeBounceForward2();
		removeDoubleWingElectricSaw2();
	}
	
	
	
	/// <summary>
	/// Gets the weapons tranform.
	/// </summary>
	/// <returns>
	/// The weapons tranform.
	/// </returns>
	private Transform GetWeaponsTranform()
	{
		// Every equipped or created weapon object is parented under this container.
		return weaponObjectsContainer;
	}

	private void CheckLoadGameFightData()
	{
		if( mGameCarFightData == null )
		{
			mGameCarFightData = GetComponent<GameCarFightData>();
		}
		// Adds UseProp only for a player car (driverNo <= 0), only once, and binds it to the Go
		// button.
		if( mUseProp == null && mGameCarFightData.driverNo <= 0 )
		{
			mUseProp = base.gameObject.AddComponent<UseProp>();
			mUseProp.buttonType = ButtonClickMsg.ButtonType.Go;
		}
	}
	
	private bool IsPlayer()
	{
		// A driverNo of zero or less means the player; a positive value means a computer driver.
		return mGameCarFightData.driverNo <= 0;
	}
	
	private GameObject CreateGameObject(WeaponType weaponType)
	{
		GameObject go = MonoUtils.CreateEmptyGameObject(weaponType.ToString() , "Weapon" , GlobalManager.getCarLayer() );
		Transform goTransform = go.transform;
		goTransform.parent = GetWeaponsTranform();
		goTransform.localPosition = Vector3.zero;
		
		// weaponType is assigned after AddComponent, so Awake is called again here to run with the
		// type set. Any Awake that Unity runs inside AddComponent comes before that assignment.
		Weapon weapon = go.AddComponent< Weapon >();
		weapon.weaponType = weaponType;
		weapon.Awake();
		
		return go;
	}

	/// <summary>
	/// Gets the no2.
	/// </summary>
	/// <returns>
	/// The no2.
	/// </returns>
	private GameObject GetNo2()
	{
		if( NO2 == null )
		{
			NO2 = CreateGameObject(WeaponType.NO2);
			
			// The player or AI component is chosen once, at creation; the cached object keeps it.
			if( IsPlayer() )
			{
				NO2.AddComponent< MotionBlurController >();
			}
			else
			{
				NO2.AddComponent< AIN2O >();
			}
		}
		return NO2;
	}
	
	/// <summary>
	/// Gets the invincible.
	/// </summary>
	/// <returns>
	/// The invincible.
	/// </returns>
	private GameObject GetInvincible()
	{
		if( invincible == null )
		{
			invincible = CreateGameObject(WeaponType.Invincible);
			
			if( IsPlayer() )
			{
				mInvincible = invincible.AddComponent< Invincible >();
			}
			else
			{
				mInvincible = invincible.AddComponent< AIInvincible >();
			}
		}
		// Set on every arm, not only on creation, so Update starts ticking mInvincible.
		mHasInvincible = true;
		return invincible;
	}

	/// <summary>
	/// Gets the bomb launcher.
	/// </summary>
	/// <returns>
	/// The bomb launcher.
	/// </returns>
	private GameObject GetBombLauncher()
	{
		if ( bombLaucher == null)
		{
			bombLaucher = CreateGameObject( WeaponType.Bomb );
			
			if( IsPlayer() )
			{
				bombLaucher.AddComponent< BombLauncher >();	
			}
			else
			{
				bombLaucher.AddComponent< AIBombLaunch >();	
			}
		}
		return bombLaucher;
	}

	/// <summary>
	/// Gets the track rocket launcher.
	/// </summary>
	/// <returns>
	/// The track rocket launcher.
	/// </returns>
	private GameObject GetTrackRocketLauncher()
	{
		if (trackRocket == null)
		{
			trackRocket = CreateGameObject( WeaponType.TrackRocket );
			
			if( IsPlayer() )
			{
				trackRocket.AddComponent< TrackRocketLauncher >();	
			}
			else
			{
				trackRocket.AddComponent< AITrackRocketLaunch >();	
			}
		}
		return trackRocket;
	}

	/// <summary>
	/// Gets the explosion self.
	/// </summary>
	/// <returns>
	/// The explosion self.
	/// </returns>
	private GameObject GetExplosionSelf()
	{
		if ( explosionSelf == null)
		{
			explosionSelf = CreateGameObject( WeaponType.ExplosionSelf );
			if( IsPlayer() )
			{
				explosionSelf.AddComponent< ExplosionSelf >();
			}
			else
			{
				explosionSelf.AddComponent< AIExplosionSelf >();
			}
		}
		return explosionSelf; 
	}
	
	
	/// <summary>
	/// Falloutball attak.
	/// </summary>
	public void falloutAttack()
	{
		// mHasFallout stays true after removal, so the active check is what stops the attack once
		// the ball is deactivated.
		if (mHasFallout && fallout.gameObject.active)
		{
			mFalloutAnimationController.playAttack();
		}
	}
	
	/// <summary>
	/// Bounce the specified target.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	/// <param name='otherCarContactPosition'>
	/// Other car contact position.
	/// </param>
	public void bound(Rigidbody target, Vector3 otherCarContactPosition)
	{ 
		// Only the first matching branch applies, in the order Bounce, FrontShovelBumper,
		// BounceForward2. Each also requires that the object still has a parent. Bounce pushes the
		// target away from this car with a force of 100000. BounceForward2 does the same with
		// 120000. The shovel branch applies a fixed world vector (0,1,1)*200000, i.e.
		// (0,200000,200000), and only when its animation reports ready.
		if (mHasBounce && bounce.gameObject.active && bounce.transform.parent)
		{
			target.AddForceAtPosition((target.position - base.transform.position).normalized * 100000, otherCarContactPosition);
		}
		else if(mHasBounceUp && bounceUp.active && bounceUp.transform.parent)
		{
			if (mBounceUpAnimationController.isReady())
			{
				mBounceUpAnimationController.play();
				target.AddForceAtPosition(new Vector3(0, 1, 1) * 200000, otherCarContactPosition);
			}
		}
		else if(mHasBounceForward2 && bounceForward2.active && bounceForward2.transform.parent)
		{
			target.AddForceAtPosition((target.position - base.transform.position).normalized * 120000, otherCarContactPosition);
		}
	}
	
	/// <summary>
	/// Bounds up.
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	public void boundUp(Rigidbody target)
	{ 
		// Unity's bool conversion is false for a null or destroyed bounceUp. The force is straight
		// up, 200000, at the centre of mass. The animation controller is fetched on every call.
		if (bounceUp && bounceUp.active)
		{
			bounceUp.GetComponentInChildren<BounceUpAnimationController>().play();
			target.AddForce(Vector3.up * 200000);
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		if( mAllWeapons == null )
		{
			// Collected once, including inactive children, so weapon objects created later by
			// CreateGameObject are not in this array.
			mAllWeapons = base.GetComponentsInChildren<Weapon>(true);
		}
		// Must run before ArmPickUpWeapon or the Get methods use IsPlayer.
		CheckLoadGameFightData();
	}

	/// <summary>
	/// Removes all pick up weapons.
	/// </summary>
	public void RemoveAllPickUpWeapons()
	{
		removeNO2();
		removeInvincible();
		removeTrackRocketLauncher();
		removeBombLauncher();
		removeExplosionSelf();
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void reset()
	{
		// Each collected Weapon is reset, all equipment is deactivated, and then the recorded
		// loadout is re-armed.
		if( mAllWeapons == null )
		{
			mAllWeapons = base.GetComponentsInChildren<Weapon>(true);
		}
		foreach (Weapon weapon in mAllWeapons)
		{
			weapon.reset();
		}
		resetWeapon();
		
		initCurrentWeapons();
		// Example: with [Spike, Bounce] recorded, both are re-armed; arm finds them already in the
		// list and adds nothing.
		if(allCurrentWeapons.Count > 0)
		{
			foreach(WeaponType type in allCurrentWeapons)
			{
				arm(type);
			}
		}
	}

	void Update() 
	{
		// The invincibility timer advances every frame once invincibility has been armed.
		if (mHasInvincible)
		{
			mInvincible.update(Time.deltaTime);
		}
	}

	/// <summary>
	/// Tries the player component first, then AIN2O, which is assignable to the same field. NO2
	/// must be non-null, which removeNO2 checks before calling.
	/// </summary>
	void fetchMotionBlurController()
	{
		if (null == mMotionBlurController)
		{
			mMotionBlurController = NO2.GetComponent<MotionBlurController>();
		}
		
		if (null == mMotionBlurController)
		{
			mMotionBlurController = NO2.GetComponent<AIN2O>();
		}
	}
	
	/// <summary>
	/// Transfer the specified type.
	/// </summary>
	/// <param name='type'>
	/// Type.
	/// </param>
	public static int transfer(WeaponType type)
	{
		// Returns -1 for None, SpikeBroken and Sphere, and for any type with no case. The case
		// comments give each enum value: Spike maps to 1, and every other mapped type maps to its
		// enum value minus one. Example: Bomb (9) gives 8.
		int ret = -1;
		switch (type)
		{
			case WeaponType.Spike:	//1
				ret = 1;
				break;
			case WeaponType.FalloutBall://4
				ret = 3;
				break;
			case WeaponType.Bounce://5
				ret = 4;
				break;
			case WeaponType.NO2://6
				ret = 5;
				break;
			case WeaponType.Rocket://7
				ret = 6;
				break;
			case WeaponType.Invincible://8
				ret = 7;
				break;
			case WeaponType.Bomb://9
				ret = 8;
				break;
			case WeaponType.TrackRocket://10
				ret = 9;
				break;
			case WeaponType.BigElectricSaw://16
				ret = 15;
				break;
			case WeaponType.DoubleWingSaw://17
				ret = 16;
				break;
			case WeaponType.FrontShovelBumper://14
				ret = 13;
				break;
			case WeaponType.ShovelBumper://13
				ret = 12;
				break;
			case WeaponType.SmallElectricSaw://15
				ret = 14;
				break;
			case WeaponType.ThickBumper://12
				ret = 11;
				break;
			case WeaponType.ThickNail://11
				ret = 10;
				break;
			case WeaponType.ExplosionSelf://18
				ret = 17;
				break;
			case WeaponType.SlowLight://19
				ret = 18;
				break;
			case WeaponType.DoubleWingSaw2://20
				ret = 19;
				break;
			case WeaponType.Bumper2://22
				ret = 21;
				break;
			case WeaponType.BounceForward2://21
				ret = 20;
				break;
		}
		return ret;
	}
	
	/// <summary>
	/// Transfer the specified type.
	/// </summary>
	/// <param name='type'>
	/// Type.
	/// </param>
	public static WeaponType transfer(int type)
	{
		// Reverses the first overload; codes with no case, such as 0 or anything above 21, give
		// None. Example: 8 gives Bomb. Code 2 gives Sphere, but transfer(Sphere) returns -1, so
		// Sphere does not round-trip.
		WeaponType ret = WeaponType.None;
		switch (type)
		{
			case 1:
				ret = WeaponType.Spike;
				break;
			case 2:
				ret = WeaponType.Sphere;
				break;
			case 3:
				ret = WeaponType.FalloutBall;
				break;
			case 4:
				ret = WeaponType.Bounce;
				break;
			case 5:
				ret = WeaponType.NO2;
				break;
			case 6:
				ret = WeaponType.Rocket;
				break;
			case 7:
				ret = WeaponType.Invincible;
				break;
			case 8:
				ret = WeaponType.Bomb;
				break;
			case 9:
				ret = WeaponType.TrackRocket;
				break;
			case 15:
				ret = WeaponType.BigElectricSaw;
				break;
			case 16:
				ret = WeaponType.DoubleWingSaw;
				break;
			case 13:
				ret = WeaponType.FrontShovelBumper;
				break;
			case 12:
				ret = WeaponType.ShovelBumper;
				break;
			case 14:
				ret = WeaponType.SmallElectricSaw;
				break;
			case 11:
				ret = WeaponType.ThickBumper;
				break;
			case 10:
				ret = WeaponType.ThickNail;
				break;
			case 17:
				ret = WeaponType.ExplosionSelf;
				break;
			case 18:
				ret = WeaponType.SlowLight;
				break;
			case 19:
				ret = WeaponType.DoubleWingSaw2;
				break;
			case 21:
				ret = WeaponType.Bumper2;
				break;
			case 20:
				ret = WeaponType.BounceForward2;
				break;
		}
		return ret;
	}
}
