/*
 * The player's use-weapon button, which Weapons adds to the player's car. Weapons hands it each
 * pickup item the car takes. A click, besides going to UIMsgBridge as every ButtonClickMsg does,
 * fires the item if it is still held and ready; the item is then used up and the weapon icon hidden.
 */
using UnityEngine;

public class UseProp : ButtonClickMsg
{
	private PropController mPropController;

	public void SetPropController(PropController propController)
	{
		mPropController = propController;
	}

	void OnClick()
	{
		// An item the car has dropped since (RemoveAllPickUpWeapons) is inactive and can't be used.
		if (mPropController == null || !mPropController.gameObject.active || !mPropController.isReady())
		{
			return;
		}
		PropController propController = mPropController;
		mPropController = null;
		propController.begin();

		Message message = default(Message);
		message.what = Message.Msg_HideUIWeapon;
		MessageControllCentercs.getInstance().sendMessage(message);
	}
}
