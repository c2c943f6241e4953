/*
 * The computer driver's NO2 pickup: used when its target is within Weapon_NO2CastSqrDistance and
 * ahead within the mode's attack angle.
 */
using UnityEngine;

public class AIN2O : MotionBlurController
{
	void Update()
	{
		if (isReady() && targetInSight(DocumentData.Weapon_NO2CastSqrDistance) != null)
		{
			begin();
		}
	}
}
