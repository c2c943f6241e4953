/*
 * Fills a UISprite from empty to full: Begin restarts the base timer and fixes the range at 0 to
 * 1, and Act sets fillAmount to the progress, clamped at 1.
 */
using UnityEngine;

public class ExFillAmount : ExTempralAnimation {
	
	private UISprite mUISprite;
	
	private int mStart;
	
	private int mEnd;

	// Use this for initialization
	void Start () {
		mUISprite = GetComponent<UISprite>();
	}
	
	public override void Begin ()
	{
		base.Begin ();
		
		mStart = 0;
		
		mEnd = 1;
		
	}


	public override void Act (float percent)
	{
		float fillage = mStart + (mEnd - mStart) * percent;
		if(fillage >= 1) {
			fillage = 1;
		}
		mUISprite.fillAmount = fillage;
	}

}
