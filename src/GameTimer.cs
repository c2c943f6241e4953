/*
 * Drives the match clock display. First comes a 3-second start countdown with a scaling sprite and
 * rising beeps. After that, timeInfo from mode is shown as mm:ss, and a red end countdown plays
 * while the mode's remaining time is within 9 seconds. The counting itself is done by the static
 * GameTime helper: this component feeds it Time.deltaTime and reacts to the new numbers it
 * reports. The beginCountDown sprite serves both countdowns, and Stop and Resume only hide or show
 * the labels and sprites.
 */
using TelraLia;
using UnityEngine;

public class GameTimer : MonoBehaviour
{
    private const int BeginCountDown = 3; //3 seconds
    /// <summary>
    /// The end countdown shows while remaining seconds are above 0 and at most this value.
    /// </summary>
    public const int FinishCountDown = 9;

    public UILabel Dot;
    public UILabel M1;
    public UILabel M2;
    public UILabel S1;
    public UILabel S2;

    public Mode mode;

    public UISprite modeImg;
    public UISprite modeBG;
    public UISprite beginCountDown;
    private GameObject mBeginCountDown;

    private bool enableCountDown = true; //use for enable/disable countDown switch.
    /// <summary>
    /// Switches Update from the start countdown to the clock. It is set once, when the start
    /// countdown ends, and never reset.
    /// </summary>
    private bool finishBeginCountDown;

	private bool mFinishCountDownCompleted;
	private AudioSource mCountDownHigh;
	private AudioSource mCountDownLow;

    public void Stop()
    {
        M1.gameObject.active = false;
        M2.gameObject.active = false;
        S1.gameObject.active = false;
        S2.gameObject.active = false;

        Dot.gameObject.active = false;

        modeImg.gameObject.active = false;
        modeBG.gameObject.active = false;
        beginCountDown.gameObject.active = false;
    }

    public void Resume()
    {
        M1.gameObject.active = true;
        M2.gameObject.active = true;
        S1.gameObject.active = true;
        S2.gameObject.active = true;

        Dot.gameObject.active = true;

        modeImg.gameObject.active = true;
        modeBG.gameObject.active = true;
        beginCountDown.gameObject.active = true;
    }

    private void Start()
    {
        // Cached because UpdateCountDown toggles this GameObject's active state.
        mBeginCountDown = beginCountDown.gameObject;
        GameTime.StartGameBeginCountDown(BeginCountDown);
        beginCountDown.spriteName = UIUtils.GetStartCount(BeginCountDown);
		UpdateGameTime();

		// Separate sources let the high and low beeps have their own clip and volume.
		mCountDownHigh = gameObject.AddComponent<AudioSource>();
		mCountDownLow = gameObject.AddComponent<AudioSource>();
		mCountDownHigh.clip = PrefabSources.GetSoundCountDownHigh();
		mCountDownLow.clip = PrefabSources.GetSoundCountDownLow();
		
        int modeIndex = GlobalManager.getModeIndex();
        modeImg.spriteName = UIUtils.getModeSpriteName(modeIndex);
        modeBG.spriteName = UIUtils.GetGameModeBGSpriteName(modeIndex);
    }

    private void UpdateGameTime()
    {
		float time = mode.timeInfo;
		// For example, 125.7 s gives (int)125.7 / 60 = 2 minutes and 5 seconds, shown as digits 0
		// 2 and 0 5.
		int minute = (int) time / 60;
		int second = (int) (time - minute * 60);
		int m1_num = minute / 10;
		int m2_num = minute - m1_num * 10;
		int s1_num = second / 10;
		int s2_num = second - s1_num * 10;
		
        M1.text = StringUtils.GetCachedString(m1_num);
        M2.text = StringUtils.GetCachedString(m2_num);
        S1.text = StringUtils.GetCachedString(s1_num);
        S2.text = StringUtils.GetCachedString(s2_num);
    }


    private void Update()
    {
        if (!finishBeginCountDown) {
			UpdateBeginCountDown(Time.deltaTime);
        } else {
            UpdateGameTime();
            UpdateCountDown();
        }
    }

    private void UpdateCountDown()
    {
        float playerLeftTime = this.mode.countdown;
        // Outside the range (0, 9] the end countdown is hidden. enableCountDown starts true, so
        // the first frame above 9 hides the leftover start sprite once.
        if (playerLeftTime > FinishCountDown || playerLeftTime <= 0)
        {
            if (enableCountDown)
            {
                mBeginCountDown.active = false;
                enableCountDown = false;
            }
        } else
        {
            if (!enableCountDown)
            {
                // On the first frame inside the range, the sprite reappears in red and GameTime
                // starts its finish countdown at 9 - 1 = 8.
                enableCountDown = true;
                mBeginCountDown.active = true;
                GameTime.StartGameFinishCountDown(FinishCountDown -1);
                beginCountDown.color = Color.red;
            }
        }

        if (GameTime.IsGameFinishCountDownFinished() && mBeginCountDown.active)
        {
            mBeginCountDown.active = false;
        }
        
        if (mBeginCountDown.active && enableCountDown)
        {
            GameTime.UpdateFinishCountDown(Time.deltaTime);
            if (GameTime.HasNewGameFinishNumber())
            {
                int countDownNumber = GameTime.GetNewGameFinishNumber();
                // A reported 0 changes nothing, so the previous digit's fade keeps running.
                if (countDownNumber == 0)
                {
                    return;
                }
                beginCountDown.spriteName = UIUtils.GetStartCount(countDownNumber);
                // Each new number restarts a one-second fade from opaque to transparent.
                TweenAlpha tweenAlpha = MonoUtils.GetComponent<TweenAlpha>(mBeginCountDown, true);
                tweenAlpha.ResetToBeginning();
                tweenAlpha.from = 1;
                tweenAlpha.to = 0;
                tweenAlpha.duration = 1;
                tweenAlpha.PlayForward();
            }
        }
    }

    private void UpdateBeginCountDown(float deltaTime)
    {
        GameTime.Update(deltaTime);

        // Once the start countdown finishes, mode.begin starts the match, and from the next frame
        // Update shows the clock instead.
        if (GameTime.IsGameBeginCountDownFinished())
        {
            mBeginCountDown.active = false;
            finishBeginCountDown = true;
            mode.begin();
        }
        else if (GameTime.HasNewGameBeginNumber())
        {
            int countDownNumber = GameTime.GetNewGameBeginNumber();
            // 0 shows its sprite with the low beep; every other number uses the high beep.
            if (countDownNumber == 0)
            {
				beginCountDown.spriteName = UIUtils.GetStartCount(0);
				if (GlobalManager.getSettingSoundState())
				{
					mCountDownLow.volume = 1.04f;
					mCountDownLow.Play();
				}
            }
            else
            {
				if (GlobalManager.getSettingSoundState())
				{
					// Volume rises as the count falls: 3 gives 0.64, 2 gives 0.8 and 1 gives 0.96.
					mCountDownHigh.volume = (0.8f + 0.2f * (BeginCountDown - countDownNumber)) * 0.8f;
					mCountDownHigh.Play();
				}
                beginCountDown.spriteName = UIUtils.GetStartCount(countDownNumber);
            }

            // Each new number replays the scale tween from its start.
            TweenScale tweenScale = beginCountDown.GetComponent<TweenScale>();
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }
    }
}
