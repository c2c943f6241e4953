/*
 * Tweens the four absolute anchor offsets of a UIWidget between from and to values, truncating to
 * integers each frame and landing exactly on the targets at progress 1. Targets are set directly
 * or through overloads that use the widget's current offsets as targets, and startimmediately
 * starts the tween from Start.
 */
using UnityEngine;

public class ExTweenAnchor : ExTempralAnimation {
	
	public int mRightFrom;
	public int mRightTo;
	
	public int mLeftFrom;
	public int mLeftTo;
	
	public int mBottomFrom;
	public int mBottomTo;
	
	public int mTopFrom;
	public int mTopTo;
	
	
	private UIWidget mUIWidget;
	
	public bool startimmediately;
	
	void Start () {
		mUIWidget = GetComponent<UIWidget>();
		
		if(startimmediately) {
			Begin();
		}
	}
	
	public void Set(int rightFrom, int rightTo, int leftFrom, int leftTo, int bottomFrom, int bottomTo, int topFrom, int topTo)
	{
		mRightFrom = rightFrom;
		mRightTo = rightTo;
		
		mLeftFrom = leftFrom;
		mLeftTo = leftTo;
		
		mBottomFrom = bottomFrom;
		mBottomTo = bottomTo;
		
		mTopFrom = topFrom;
		mTopTo = topTo;
	}
	
	/// <summary>
	/// Animates all four edges from the given values to where the widget sits now.
	/// </summary>
	public void Set(int rightFrom, int leftFrom, int bottomFrom, int topFrom) {
		if(mUIWidget == null) {
			mUIWidget = GetComponent<UIWidget>();
		}
		Set(rightFrom, mUIWidget.rightAnchor.absolute, leftFrom, mUIWidget.leftAnchor.absolute, bottomFrom, mUIWidget.bottomAnchor.absolute, topFrom, mUIWidget.topAnchor.absolute);
	}
	
	/// <summary>
	/// Animates only left and right back to their current offsets; bottom and top stay at the given
	/// values for the whole tween.
	/// </summary>
	public void SetLR(int rightFrom, int leftFrom, int bottomFrom, int topFrom) {
		if(mUIWidget == null) {
			mUIWidget = GetComponent<UIWidget>();
		}
		Set(rightFrom, mUIWidget.rightAnchor.absolute, leftFrom, mUIWidget.leftAnchor.absolute, bottomFrom, bottomFrom, topFrom, topFrom);
	}
	
	/// <summary>
	/// Animates only bottom and top back to their current offsets; left and right stay at the given
	/// values.
	/// </summary>
	public void SetTB(int rightFrom, int leftFrom, int bottomFrom, int topFrom) {
		if(mUIWidget == null) {
			mUIWidget = GetComponent<UIWidget>();
		}
		Set(rightFrom, rightFrom, leftFrom, leftFrom, bottomFrom, mUIWidget.bottomAnchor.absolute, topFrom, mUIWidget.topAnchor.absolute);
	}
	
	public override void Act (float percent)
	{
		int right = (int)(mRightFrom + (mRightTo - mRightFrom) * percent);
		int left = (int)(mLeftFrom + (mLeftTo - mLeftFrom) * percent);
		int bottom = (int)(mBottomFrom + (mBottomTo - mBottomFrom) * percent);
		int top = (int)(mTopFrom + (mTopTo - mTopFrom) * percent);
		
		// The int cast truncates, for example 0 to 7 at 0.99 gives 6, so the final frame assigns
		// the targets directly.
		if(percent == 1f) {
			right = mRightTo;
			left = mLeftTo;
			bottom = mBottomTo;
			top = mTopTo;
		}
		
		mUIWidget.rightAnchor.absolute = right;
		mUIWidget.leftAnchor.absolute = left;
		mUIWidget.bottomAnchor.absolute = bottom;
		mUIWidget.topAnchor.absolute = top;
	}
}
