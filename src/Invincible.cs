/*
 * The invincible pickup: begin makes the car proof against weapons for InvincibleTime seconds and
 * shows its invincible effect. Weapons ticks it through update; when the time is up the item is
 * spent and deactivates itself. Deactivating it early, as Weapons does when the car drops its
 * pickups, ends the invincibility.
 */
using UnityEngine;

public class Invincible : PropController
{
	/// <summary>
	/// As long as CarEffect shows the invincible effect.
	/// </summary>
	public const float InvincibleTime = 5.0f;

	private float mTimeLeft;

	public override bool isReady()
	{
		return !isInvincible();
	}

	public override void begin()
	{
		mTimeLeft = InvincibleTime;
		getCar().GetComponent<CarEffect>().startInvincible();
	}

	public bool isInvincible()
	{
		return mTimeLeft > 0.0f;
	}

	public void update(float dt)
	{
		if (mTimeLeft > 0.0f)
		{
			mTimeLeft -= dt;
			if (mTimeLeft <= 0.0f)
			{
				gameObject.active = false;
			}
		}
	}

	void OnDisable()
	{
		mTimeLeft = 0.0f;
	}
}
