/*
 * Reacts only when value1 matches the selected item's propType. An unlock-prop message refreshes
 * the item, and an update-unlock-prop message first sets it as the player's decoration and then
 * calls Unlock.
 */
using UnityEngine;

public class UpdateUnlockProp : MessageHandler {

	private MainSelectCar mMainSelectCar;
	
	public UpdateUnlockProp(MainSelectCar mainSelectCar) {
		mMainSelectCar = mainSelectCar;
	}
	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_UnlockProp) {
			if(mMainSelectCar.propType == message.value1) {
				mMainSelectCar.update();
			}
		} else if(message.what == Message.Msg_UpdateUnlockProp) {
			if(mMainSelectCar.propType == message.value1) {
				GlobalManager.getPlayerCarSetupProperties().decorationType = mMainSelectCar.propType;
				mMainSelectCar.Unlock();
			}
		}
		return false;
	}
}
