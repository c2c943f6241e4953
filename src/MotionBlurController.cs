/*
 * The NO2 pickup: begin starts the car's nitro (CarBasicProperties.beginN2O), shows the speed-up
 * effect and throws the car forward at Weapon_N2O_Speed, and the item is spent. end stops the
 * nitro early.
 */
using UnityEngine;

public class MotionBlurController : PropController
{
	public override bool isReady()
	{
		return true;
	}

	public override void begin()
	{
		GameObject car = getCar();
		car.GetComponent<GameCarFightData>().mCarBasicProperties.beginN2O();
		car.GetComponent<CarEffect>().startSpeedUp();
		car.rigidbody.velocity = car.transform.forward * DocumentData.Weapon_N2O_Speed;
		gameObject.active = false;
	}

	public void end()
	{
		getCar().GetComponent<GameCarFightData>().mCarBasicProperties.reset();
	}
}
