/*
 * Moves a UIWidget's absolute right anchor from start toward end plus end2, subtracting max once
 * when the position reaches it, so the bar can wrap a single time.
 */
using UnityEngine;

public class ExTweenWidth : ExTempralAnimation {
	
	public ExDirection direction;
	
	private UIWidget mWidget;
	
	private int mStart;
	
	private int mEnd;

    private int mEnd2;

	public int max { get; set; }


	// Use this for initialization
	void Start () {
		mWidget = GetComponent<UIWidget>();
	}
	
	public int end {
		set {
			mEnd = value;
		}
		
		get {
			return mEnd;
		}
	}

    public int end2
    {
        set
        {
            mEnd2 = value;
        }

        get
        {
            return mEnd2;
        }
    }
	
	public int start {
		set {
			mStart = value;
		}
		
		get {
			return mStart;
		}
	}
	
	public override void Begin ()
	{
        base.Begin();
		
	}
	
	public override void Act (float percent)
	{
        // With start 50, end 30, end2 100 and max 100, the position is 90 at 0.5 and 130 at 1,
        // which folds to 30.
        float position = start + (end + end2 - start) * percent;
        if (position >= max)
            position -= max;
		mWidget.rightAnchor.absolute = (int)position;
	}
}
