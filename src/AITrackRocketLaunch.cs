/*
 * The computer driver's track-rocket launcher: fires at its target once that is within the mode's
 * launch range and ahead within the mode's attack angle.
 */
using UnityEngine;

public class AITrackRocketLaunch : TrackRocketLauncher
{
	private Transform mTarget;

	void Update()
	{
		mTarget = targetInSight(launchSqrDistance());
		if (isReady() && mTarget != null)
		{
			begin();
		}
	}

	protected override Transform chooseTarget()
	{
		return mTarget;
	}
}
