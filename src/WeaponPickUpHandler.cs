/*
 * Shows the picked-up weapon, converted from value1 by Weapons.transfer, and returns true; the
 * hide message hides the weapon display.
 */
using UnityEngine;

public class WeaponPickUpHandler : MessageHandler {
	
	private WeaponController mWeapnController;
	
	public WeaponPickUpHandler(WeaponController weaponController) {
		mWeapnController = weaponController;
	}
	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_PlayerPickUpWeapon) {
			mWeapnController.showWeapon(Weapons.transfer(message.value1));
			return true;
		} else if(message.what == Message.Msg_HideUIWeapon) {
			mWeapnController.Hide();
		}
		return false;
	}
}
