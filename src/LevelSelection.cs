/*
 * Builds and refreshes one card of the level-selection list: the level number picks a scene and a
 * mode, and saved progress decides whether the card is locked and shows a trophy, a best result or
 * a task state. InitUI lays out the sprites, OnEnable resets the lock logo and hides the trophy
 * and best label, and Update drives an optional looping scene animation. That animation exists
 * only for death-mode levels on larger screens. CheckDeathModeAnimation starts it for the selected
 * card and stops it on every other card.
 */
using TelraLia;
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    private static Color UnlockColor = UnityEngine.Color.white;
    private static Color LockColor = UnityEngine.Color.black;
    /// <summary>
    /// Non-death modes use this name position; death-mode cards use the next one, moved 23 units
    /// left so the name sits at x 0 with no mode icon beside it.
    /// </summary>
    private static readonly Vector3 CommonModeNameLocalPosition = new Vector3(23f, -83f, 0f);
    private static readonly Vector3 DuelModeNameLocalPosition = new Vector3(0f, -83f, 0f);
    public const int Width = 165;
    public int levelNo;
    public UISprite trophy;
    public UILabel best;
    public UISprite topDecoration;
    public UISprite bottomDecoration;
    public UISprite sceneImage;
    public UILabel modeName;
    public UISprite modeImage;
    public UISprite lockLogo;
    public UISprite task;
    public UISprite passed;
    private UIAnimation mDeathModeUIAnimation;
    private bool SmallDevice;

    /// <summary>
    /// A level is unlocked when its number is not above the highest unlocked level, so level 5 is
    /// open once level 5 or higher is unlocked.
    /// </summary>
    public bool isUnlocked()
    {
        return levelNo <= LevelData.GetUnlockLevel();
    }

    /// <summary>
    /// The selected transform must have children named "Common" and "Death"; the one that does not
    /// match the mode is hidden. A death-mode card creates its animation on first call and reuses
    /// it after that. Any other card stops its own animation and every card's animation in
    /// allLevelSelection.
    /// </summary>
    public void CheckDeathModeAnimation(LevelSelection[] allLevelSelection, Transform selected)
    {
        int modeIndex = LevelDataContainer.getModeIndex(levelNo);
        if (modeIndex == Mode.Mode_Death)
        {
            // Small-screen devices never get the animation, so the null check below skips Begin
            // for them.
            if (mDeathModeUIAnimation == null && !SmallDevice)
            {
                mDeathModeUIAnimation = new UIAnimation(0.2f, sceneImage, UIUtils.LevelSelection_DeathModeAnimation, 1);
                mDeathModeUIAnimation.SetLoop(true);
            }
            if (mDeathModeUIAnimation != null)
            {
                mDeathModeUIAnimation.Begin();
            }
            selected.Find("Common").gameObject.SetActiveRecursively(false);
        }
        else
        {
            EnablmDeathModeUIAnimation(false);
            if (allLevelSelection != null)
            {
                foreach (LevelSelection selection in allLevelSelection)
                {
                    selection.EnablmDeathModeUIAnimation(false);
                }
            }
            selected.Find("Death").gameObject.SetActiveRecursively(false);
        }
    }

    private void Start()
    {
        // SmallDevice keeps its default of false until Start runs, so CheckDeathModeAnimation
        // treats the screen as large before then.
        SmallDevice = GlobalManager.isSmallScreenDevice();
        passed.gameObject.active = false;
    }

    private void EnablmDeathModeUIAnimation(bool enable)
    {
        if (mDeathModeUIAnimation != null)
        {
            mDeathModeUIAnimation.SetEnable(enable);
        }
    }

    private void OnEnable()
    {
        trophy.gameObject.SetActiveRecursively(false);
        best.gameObject.SetActiveRecursively(false);
        lockLogo.gameObject.SetActiveRecursively(false);
        // The lock logo is set again from the current unlock state each time the card is enabled,
        // so the card reflects progress made since it was last shown.
        if (isUnlocked())
        {
            lockLogo.gameObject.active = false;
        }
        else
        {
            lockLogo.gameObject.active = true;
        }
    }

    private void Update()
    {
        if (mDeathModeUIAnimation != null)
        {
            mDeathModeUIAnimation.Update(Time.deltaTime);
        }
    }

    /// <summary>
    /// levelNo must be set before this is called, because every sprite, text and state below is
    /// looked up from it.
    /// </summary>
    public void InitUI()
    {
        int sceneIndex = LevelDataContainer.getSceneIndex(levelNo);
        int modeIndex = LevelDataContainer.getModeIndex(levelNo);

        sceneImage.spriteName = UIUtils.getLevelSelectionSceneSpriteName(modeIndex, sceneIndex);
        modeImage.spriteName = UIUtils.getModeSpriteName(modeIndex);
        modeName.text = Mode.GetModeName(modeIndex);
        bottomDecoration.spriteName = UIUtils.getLevelSelectionTopBottomDecrationSpriteName(modeIndex);
        topDecoration.spriteName = UIUtils.getLevelSelectionTopBottomDecrationSpriteName(modeIndex);
        if (isUnlocked())
        {
            sceneImage.color = UnlockColor;
            lockLogo.gameObject.active = false;
            // Unlocked death-mode cards show the passed marker instead of decorations, trophy,
            // best result, mode icon and task icon.
            if (modeIndex == Mode.Mode_Death)
            {
                topDecoration.gameObject.active = false;
                bottomDecoration.gameObject.active = false;
                trophy.gameObject.active = false;
                best.gameObject.active = false;
                passed.gameObject.active = true;
                modeImage.gameObject.active = false;
                task.gameObject.active = false;
                modeName.transform.localPosition = DuelModeNameLocalPosition;
            }
            else
            {
                EnablmDeathModeUIAnimation(false);
                modeName.transform.localPosition = CommonModeNameLocalPosition;
                topDecoration.color = UnlockColor;
                bottomDecoration.color = UnlockColor;
                // This activation is replaced by the rank check below.
                trophy.gameObject.active = true;
                passed.gameObject.active = false;
                modeImage.gameObject.active = true;
                task.gameObject.active = true;
                int bestValue = LevelData.GetBestPerformance(levelNo);
                int rank = LevelData.GetRank(levelNo);
                // Only ranks 1 to 3 earn a trophy and a visible best result. For example, rank 2
                // shows the rank-2 trophy sprite, while rank 4 hides both trophy and label.
                if (rank <= 3)
                {
                    trophy.gameObject.active = true;
                    trophy.spriteName = UIUtils.getLevelSelectionTrophy(rank);
                    best.gameObject.active = true;
                }
                else
                {
                    trophy.gameObject.active = false;
                    best.gameObject.active = false;
                }
                // Race levels format the best value as a time; other modes show it as a plain
                // number.
                if (modeIndex == Mode.Mode_Race)
                {
                    best.text = TelraLia.StringUtils.GetCachedFullTime(bestValue);
                }
                else
                {
                    best.text = TelraLia.StringUtils.GetCachedString(bestValue);
                }
            }
        }
        else
        {
            // Locked cards tint the scene image black and, for non-death modes, the decorations as
            // well.
            sceneImage.color = LockColor;
            if (modeIndex == Mode.Mode_Death)
            {
                trophy.gameObject.active = false;
                best.gameObject.active = false;
                topDecoration.gameObject.active = false;
                bottomDecoration.gameObject.active = false;
                modeImage.gameObject.active = false;
                task.gameObject.active = false;
                modeName.transform.localPosition = DuelModeNameLocalPosition;
            }
            else
            {
                EnablmDeathModeUIAnimation(false);
                topDecoration.color = LockColor;
                bottomDecoration.color = LockColor;
                trophy.gameObject.active = false;
                best.gameObject.active = false;
                topDecoration.gameObject.active = true;
                bottomDecoration.gameObject.active = true;
                modeImage.gameObject.active = true;
                task.gameObject.active = true;
                modeName.transform.localPosition = CommonModeNameLocalPosition;
            }
            lockLogo.gameObject.active = true;
            passed.gameObject.active = false;
        }
        // The task sprite is set from the saved completion state for every card, locked or not.
        bool complete = LevelData.GetLevelTaskState(levelNo);
        task.spriteName = UIUtils.GetLevelTaskState(complete);
    }
}
