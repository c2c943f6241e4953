/*
 * Handles Msg_UnlockCar by setting the player's car type from MainUIController.Start_CarIndex + 1,
 * saving it and refreshing the CarSelection view. It returns true only for that message, so others
 * pass on.
 */
using UnityEngine;

public class UpdateUnlockCarHandler : MessageHandler {

	private CarSelection mCarSelection;

	public UpdateUnlockCarHandler(CarSelection carSelection){
		mCarSelection = carSelection;
	}

	public override bool handle (Message message) {
		if(message.what == Message.Msg_UnlockCar) {
			GlobalManager.getPlayerCarSetupProperties().carType = CarInfos.TransformDisplayOrderToCarType(MainUIController.Start_CarIndex + 1);
			PersistenceHelper.SaveCarType(GlobalManager.getPlayerCarSetupProperties().carType);
			mCarSelection.updateDisplayUI();
			return true;
		}
		return false;
	}
}
