using UnityEngine;

public class EXPTweenRelativeWidth : ExTempralAnimation {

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
        if (playerLevel == PlayerCareer.LevelExperience.Length)
        {
            int endEXP = mIncrementEXP + mStartEXP;
            int levelEXP = PlayerCareer.LevelExperience[playerLevel - 1];
            if (endEXP >= levelEXP)
            {
                endEXP = levelEXP;
            }
            mStart = (float)mStartEXP / (float)levelEXP;
            mEnd = (float)endEXP / (float)levelEXP;
        }
        else
        {
            // 转换成进度条为[0, 1]区间之间的数值
            int tempEXP = mIncrementEXP + mStartEXP;
            int tempevelEXP = PlayerCareer.LevelExperience[playerLevel - 1];
            while (tempEXP >= tempevelEXP)
            {
                FullWidthCount++;
                tempEXP -= tempevelEXP;
                playerLevel++;
                if (playerLevel > PlayerCareer.LevelExperience.Length)
                {
                    playerLevel = PlayerCareer.LevelExperience.Length;
                    tempevelEXP = PlayerCareer.LevelExperience[playerLevel - 1];
                    break;
                }
                tempevelEXP = PlayerCareer.LevelExperience[playerLevel - 1];
            }
            mStart = (float)mStartEXP / (float)PlayerCareer.LevelExperience[mPlayerLevelStart - 1];
            mEnd = (float)tempEXP / (float)tempevelEXP;
        }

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
        mWidget.rightAnchor.relative = (float)GlobalManager.GetPlayerEXP() / 
            (float)PlayerCareer.LevelExperience[mPlayerLevelStart - 1];
        base.Begin();
    }

	public override void Act (float percent)
	{
        float position = start + (end + FullWidthCount - start) * percent;
        if (FullWidthCount > 0)
        {
            while (position >= max)
            {
                position -= max;
            }
        }
        if (position <= 1f && position >= 0.97f)
        {
            if (!mPlayLevelTweenScaleState)
            {
                mPlayLevelTweenScaleState = true;
                if (mPlayerLevelStart < PlayerCareer.LevelExperience.Length)
                {
                    mPlayerLevelStart++;
                    TweenScale tempTweenScale = mPlayerLabel.GetComponent<TweenScale>();
                    if (tempTweenScale == null)
                    {
                        tempTweenScale = mPlayerLabel.gameObject.AddComponent<TweenScale>();
                    }
                    mPlayerLabel.text = mPlayerLevelStart.ToString();
                    tempTweenScale.delay = 0;
                    tempTweenScale.duration = 0.8f;
                    tempTweenScale.ResetToBeginning();
                    tempTweenScale.PlayForward();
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
