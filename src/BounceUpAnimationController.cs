/*
 * Plays the object's animation and reports it ready once two seconds have passed since play.
 */
using UnityEngine;

public class BounceUpAnimationController : MonoBehaviour
{
	
	public void play ()
	{
		mTimer = 0.0f;
		mAnimation.Play ();
	}
	
	// Use this for initialization
	void Start ()
	{
		mAnimation = gameObject.animation;		
	}
	
	public bool isReady()
	{
		return mTimer >= mTime;
	}
	
	// Update is called once per frame
	private float mTime = 2.0f;
	private float mTimer ;
	private Animation mAnimation;
	void Update ()
	{
		mTimer += Time.deltaTime;
		if (mTimer >= mTime) {
			// Holding the timer above the limit stops it from growing further.
			mTimer = mTime + 1.0f;
		}
	}
}
