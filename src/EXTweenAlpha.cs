/*
 * Fades a UIWidget by interpolating its alpha linearly from `from` to `to` as the base animation
 * reports progress, while keeping the colour's other channels.
 */
using UnityEngine;



public class EXTweenAlpha : ExTempralAnimation {

	private float mFrom;
	
	private float mTo;
	
	private UIWidget mUIWidget;

	// Use this for initialization
	void Start () {
		mUIWidget = GetComponent<UIWidget>();
	}
	
	
	public float from {
		set {
			mFrom = value;
		}
		get {
			return mFrom;
		}
	}
	
	public float to {
		set {
			mTo = value;
		}
		
		get {
			return mTo;
		}
	}
	
	public override void Act (float percent)
	{
		float alpha = mFrom + (mTo - mFrom) * percent;
		Color color = mUIWidget.color;
		color.a = alpha;
		mUIWidget.color = color;
	}
		
}
