/*
 * The computer driver's invincible pickup: used once the car's life is below
 * Weapon_InvincibleLifePercent of its full life and another car is within
 * Weapon_InvincibleSqrDistance.
 */
using UnityEngine;

public class AIInvincible : Invincible
{
	void Update()
	{
		GameCarFightData data = getCar().GetComponent<GameCarFightData>();
		if (isReady() && data.life * 100.0f < data.FullLife * DocumentData.Weapon_InvincibleLifePercent
		    && carWithin(DocumentData.Weapon_InvincibleSqrDistance))
		{
			begin();
		}
	}
}
