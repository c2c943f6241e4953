/*
 * Animates an experience bar by moving a UIWidget's relative right anchor from the player's
 * current share of their level to the share after a gain, wrapping once for each level filled.
 * Callers set the level label and the gain, then call caculateAnimation, which reads level and
 * experience from GlobalManager and sets start, end, wrap count and duration. Begin then places
 * the bar, and the base class drives Act, which bumps and pulses the level label each time the bar
 * nears full.
 */
using UnityEngine;

public class EXPTweenRelativeWidth : ExTempralAnimation {

    /// <summary>
    /// Seconds per full bar width travelled; the duration is this times the total fraction covered.
    /// </summary>
    const float RelativeEXPAniSpeed = 1f;
	public ExDirection direction;
	
	private UIWidget mWidget;
	
	private float mStart;

    private float max = 1f;
	
	private float mEnd;

	private int mStartEXP;

	private int mIncrementEXP;

	private int mPlayerLevelStart;

	private UILabel mPlayerLabel;

    private int FullWidthCount;

    private bool mPlayLevelTweenScaleState = false;

	// Use this for initialization
	public void SetLevelLabel(UILabel label) {
		mPlayerLabel = label;
	}

	public void SetIncrementEXP(int increment) {
		mIncrementEXP = increment;
	}

	void Start () {
		if(mWidget == null) {
			mWidget = GetComponent<UIWidget>();
		}
	}

    public float caculateAnimation() {
		int playerLevel = GlobalManager.getPlayerLevel();
		mPlayerLevelStart = playerLevel;
		mPlayerLabel.text = playerLevel.ToString();
		mStartEXP = GlobalManager.GetPlayerEXP();

        FullWidthCount = 0;
        // At the top level the end is clamped to that level's requirement and no wraps are
        // counted, so the bar stops at full.
        if (playerLevel == PlayerCareer.LevelExperience.Length)
        {
            int endEXP = mIncrementEXP + mStartEXP;
            int levelEXP = PlayerCareer.LevelExperience[playerLevel - 1];
            if (endEXP >= levelEXP)
            {
                endEXP = levelEXP;
            }
            mStart = (float)mStartEXP / levelEXP;
            mEnd = (float)endEXP / levelEXP;
        }
        else
        {
            // 转换成进度条为[0, 1]区间之间的数值
            int endEXP = mIncrementEXP + mStartEXP;
            int levelEXP = PlayerCareer.LevelExperience[playerLevel - 1];
            // Each pass fills one bar. With start 30, gain 150 and levels needing 100 then 200,
            // there is one wrap with 80 left over, so mStart is 0.3 and mEnd is 0.4.
            while (endEXP >= levelEXP)
            {
                FullWidthCount++;
                endEXP -= levelEXP;
                playerLevel++;
                // Going past the top level stops the loop, and the leftover is measured against
                // the top level's requirement.
                if (playerLevel > PlayerCareer.LevelExperience.Length)
                {
                    playerLevel = PlayerCareer.LevelExperience.Length;
                    levelEXP = PlayerCareer.LevelExperience[playerLevel - 1];
                    break;
                }
                levelEXP = PlayerCareer.LevelExperience[playerLevel - 1];
            }
            mStart = (float)mStartEXP / PlayerCareer.LevelExperience[mPlayerLevelStart - 1];
            mEnd = (float)endEXP / levelEXP;
        }

		// For the example above, 1 × (0.4 + 1 − 0.3) gives 1.1 seconds.
		float duration = RelativeEXPAniSpeed * (end + FullWidthCount - start);
        SetDuration(duration);
		return duration;
	}
	public float end {
		set {
			mEnd = value;
		}
		
		get {
			return mEnd;
		}
	}
	
	public float start {
		set {
			mStart = value;
		}
		
		get {
			return mStart;
		}
	}

    public override void Begin()
    {
        if (mWidget == null)
        {
            mWidget = this.GetComponent<UIWidget>();
        }
        // Needs mPlayerLevelStart from caculateAnimation, because requirements are indexed by
        // level minus one.
        mWidget.rightAnchor.relative = (float)GlobalManager.GetPlayerEXP() / 
            PlayerCareer.LevelExperience[mPlayerLevelStart - 1];
        base.Begin();
    }

	public override void Act (float percent)
	{
        // Position runs from start to end plus one per wrap, and when wraps are expected it is
        // folded back below max (1).
        float position = start + (end + FullWidthCount - start) * percent;
        if (FullWidthCount > 0)
        {
            while (position >= max)
            {
                position -= max;
            }
        }
        // Positions from 0.97 to 1 count as a full bar; the latch lets each entry advance the
        // label only once, up to the top level.
        if (position <= 1f && position >= 0.97f)
        {
            if (!mPlayLevelTweenScaleState)
            {
                mPlayLevelTweenScaleState = true;
                if (mPlayerLevelStart < PlayerCareer.LevelExperience.Length)
                {
                    mPlayerLevelStart++;
                    TweenScale levelTweenScale = mPlayerLabel.GetComponent<TweenScale>();
                    if (levelTweenScale == null)
                    {
                        levelTweenScale = mPlayerLabel.gameObject.AddComponent<TweenScale>();
                    }
                    mPlayerLabel.text = mPlayerLevelStart.ToString();
                    levelTweenScale.delay = 0;
                    levelTweenScale.duration = 0.8f;
                    levelTweenScale.ResetToBeginning();
                    levelTweenScale.PlayForward();
                }
            }
        }
        else
        {
            mPlayLevelTweenScaleState = false;
        }
        mWidget.rightAnchor.relative = position;
	}
}
