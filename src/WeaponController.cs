/*
 * Shows the held weapon's icon on an NGUI sprite, or hides the whole object. Start creates one
 * WeaponPickUpHandler bound to this controller, and OnDestroy calls its remove, pairing the two
 * over the component's lifetime.
 */
using UnityEngine;
using static Weapons;

public class WeaponController : MonoBehaviour {
	public UISprite weapon;
	private WeaponPickUpHandler mWeaponPickUpHandler;

	public void Hide () {
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// The object is activated before the sprite is set. A weapon type not in the switch leaves
	/// weaponSprite null, and that null is assigned to spriteName.
	/// </summary>
	public void showWeapon (WeaponType weaponType) {
		gameObject.SetActiveRecursively(true);
		string weaponSprite = null;
		switch (weaponType) {
		case WeaponType.Bomb:
			weaponSprite = UIUtils.LaunchWeaponUI_Bomb;
			break;
		case WeaponType.Invincible:
			weaponSprite = UIUtils.LaunchWeaponUI_Invincible;
			break;
		case WeaponType.NO2:
			weaponSprite = UIUtils.LaunchWeaponUI_No2;
			break;
		case WeaponType.TrackRocket:
			weaponSprite = UIUtils.LaunchWeaponUI_TrackRocket;
			break;
		case WeaponType.Rocket:
			weaponSprite = UIUtils.LaunchWeaponUI_Rocket;
			break;
		case WeaponType.ExplosionSelf:
			weaponSprite = UIUtils.LaunchWeaponUI_ExplosionsSelf;
			break;
		}
		weapon.spriteName = weaponSprite;
	}

	void OnDestroy () {
		if(mWeaponPickUpHandler != null) {
			mWeaponPickUpHandler.remove();
		}
	}

	// Use this for initialization
	void Start () {
		if(mWeaponPickUpHandler == null) {
			mWeaponPickUpHandler = new WeaponPickUpHandler(this);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
