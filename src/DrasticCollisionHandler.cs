/*
 * Shakes the car camera with message.value1 when a drastic-collision message arrives; returns true
 * only for that message.
 */
using UnityEngine;

public class DrasticCollisionHandler : MessageHandler {

	private CarCameraShake mCarCameraShake;

	public DrasticCollisionHandler(CarCameraShake carCameraShake) {
		mCarCameraShake = carCameraShake;
	}

	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_DrasticCollision) {
			mCarCameraShake.Shake(message.value1);
			return true;
		}
		return false;
	}
}
