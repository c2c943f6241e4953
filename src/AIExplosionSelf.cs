/*
 * The computer driver's explode-self pickup: a last strike, set off once the car's life is down to
 * Weapon_ExplosionSelfTriggerFight and another car is within the blast.
 */
using UnityEngine;

public class AIExplosionSelf : ExplosionSelf
{
	void Update()
	{
		GameCarFightData data = getCar().GetComponent<GameCarFightData>();
		if (isReady() && data.life > 0.0f && data.life <= DocumentData.Weapon_ExplosionSelfTriggerFight
		    && carWithin(DocumentData.Weapon_ExplosionSelfSqrDistance))
		{
			begin();
		}
	}
}
