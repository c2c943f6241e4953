/*
 * The computer driver's bomb launcher: fires when its target is within the mode's launch range and
 * ahead within the mode's attack angle.
 */
using UnityEngine;

public class AIBombLaunch : BombLauncher
{
	void Update()
	{
		if (isReady() && targetInSight(launchSqrDistance()) != null)
		{
			begin();
		}
	}
}
