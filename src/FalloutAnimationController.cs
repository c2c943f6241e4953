/*
 * Swings the fallout ball: playAttack plays the object's animation.
 */
using UnityEngine;

public class FalloutAnimationController : MonoBehaviour
{
	private Animation mAnimation;

	void Awake()
	{
		mAnimation = gameObject.animation;
	}

	public void playAttack()
	{
		mAnimation.Play();
	}
}
