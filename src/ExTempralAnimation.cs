/*
 * Base for frame-driven tweens: Begin arms a timer, and each Update first waits out the delay,
 * then passes the elapsed share of the duration to the subclass's Act, ending with exactly 1. Time
 * is unscaled unless igoreTimeScale is cleared. With loop set, finishing calls Begin again, which
 * also reruns the delay.
 */
using UnityEngine;

// ExSimple Tween Animation
// 简易动画类，可以通过继承这个类实现不同的动画

public abstract class ExTempralAnimation : MonoBehaviour {

	private float mDelay;

	private bool mFinishDelay;

	public float mDuration;
	
	private float mTimer;
	
	private bool mComplete;
	
	private bool mBegin;

	public bool loop;

	public void SetDelay(float delay) {
		mDelay = delay;
	}

	public void SetDuration (float duration)
	{
		mDuration = duration;
	}

	public virtual void Begin() {
		mComplete = false;
		mTimer = 0;
		mBegin = true;
		mFinishDelay = false;
	}
	
	// Update is called once per frame
	void Update () {
		Update(igoreTimeScale ? RealTime.deltaTime : Time.deltaTime);
	}

	public bool igoreTimeScale = true;
	
	void Update (float deltaTime)
	{
		if(mBegin == false) {
			return;
		}
		
		if(mComplete) {
			return;
		}
		
		mTimer += deltaTime;

		if(!mFinishDelay) {
			if(mTimer < mDelay) {
				return;
			}
			
			// Restarting the timer here makes progress count from the end of the delay, not from
			// Begin.
			mTimer = 0;

			mFinishDelay = true;
		}

		mComplete = mTimer > mDuration;
		
		float percent;
		if(mComplete) {
			percent = 1f;
			mBegin = false;
			
			if(loop) {
				Begin();
			}
			
		} else {
			percent = mTimer/mDuration;
		}
		Act(percent);
	}
	

	public abstract void Act(float percent);
}
