/*
 * Runs the in-match screen around guide play and the end of a match. In guide play, Awake freezes
 * the timer, rankings, map and pause controls and lays a guide overlay over the screen;
 * FinishGuideKillCar turns them back on. When a match ends, Handle may first show a one-time
 * rating prompt or a full-screen overlay through AndroidUnityInteract before the result panel.
 * mSuccess and shouldShowGameOver carry the outcome across those detours so OnEnable,
 * CloseRateCompleted or CloseFullScreenSmallCompleted can show the panel later. ShowGameOverUI
 * then grants and saves rewards, and Update routes the back key to whichever layer is on top.
 */
using TelraLia;
using UnityEngine;

public class GameScreen : MonoBehaviour
{
    /// <summary>
    /// Mode descriptions used by CheckShowModeDesc; the \n in the kingdom text splits it over two
    /// lines of the label.
    /// </summary>
    private const string CombatModeTips = "Combat Mode:Get points by destroying cars.";
    private const string RaceModeTips = "Race Mode:Quick finish the game to obtain the best result.";
    private const string KingdomModeTips = "Kingdom Mode:Get the target king's crown \nand put it in specified location.";

    /// <summary>
    /// Settlement panel created by ShowGameOverUI. While it is null or inactive, no result panel is
    /// up, which CloseFullScreenSmallCompleted and Update check before acting.
    /// </summary>
    private GameObject gameOverUI;

    public GameObject pause;

    /// <summary>
    /// Rating prompt created by ShowRateUI; CloseRate destroys it and sets this back to null.
    /// </summary>
    private GameObject rate;
	
    private MessageHandler gameoverMessageHandler;
	
	/// <summary>
	/// Created only in guide play, so OnDestroy removes it only when it is not null.
	/// </summary>
	private MessageHandler mGuideKillCarFinishHandler;

    /// <summary>
    /// Set when the full-screen overlay is shown instead of the result panel. OnEnable then shows
    /// the panel with mSuccess and clears the flag so it happens once.
    /// </summary>
    private bool shouldShowGameOver;
    private bool mSuccess;

    public GameTimer gameTimer;
    public DynamicObjectGenerator dynamicObjectGenerator;
    public RankSetup rankSetup;
    public MapController mapController;

    public GameObject pauseController;

    private GameObject guideKillUI;

    private void Awake()
    {
        if (GlobalManager.GetGuideInGame())
        {
            bool killCarMode = GlobalManager.GetGuideKillCar();
            bool kingCupMode = GlobalManager.GetGuideKingCup();
            bool raceMode = GlobalManager.GetGuideRace();
			bool deathMode = GlobalManager.GetGuideDeath();
			
			// Stop only hides the timer's labels; disabling the component also halts its Update,
			// so no countdown runs during the guide.
			gameTimer.Stop();
			gameTimer.enabled = false;

			// Only the kill-car guide turns off dynamic object generation; the other guides leave
			// it running.
			if(killCarMode) 
			{
				dynamicObjectGenerator.enabled = false;
			}
			rankSetup.SetAllShowState(false);
            mapController.enabled = false; 
            mapController.SetDisEnable();
			
			// Pause controls stay hidden during the guide; FinishGuideKillCar reactivates them.
			pauseController.SetActiveRecursively(false);
			
			// Kill-car and king-cup guides load their own prefabs. Any other guide mode, death
			// mode included, gets the race guide prefab. All three branches register the same
			// finish handler type.
			if(killCarMode)
			{
				guideKillUI = NGUITools.AddChild(gameObject, PrefabSources.GetUIGuideKillCar());
				mGuideKillCarFinishHandler = new GuideKillCarFinishHandler{gameScreen = this};
			}else if(kingCupMode){
				guideKillUI = NGUITools.AddChild(gameObject, PrefabSources.GetUIGuideKingCup());
				mGuideKillCarFinishHandler = new GuideKillCarFinishHandler{gameScreen = this};
			}else{
				guideKillUI = NGUITools.AddChild(gameObject, PrefabSources.GetUIGuideRace());
				mGuideKillCarFinishHandler = new GuideKillCarFinishHandler{gameScreen = this};
			}
			
			
			UIWidget widget = guideKillUI.GetComponent<UIWidget>();
			// Zero offsets stretch the guide widget to this screen's edges.
			widget.SetAnchor(gameObject, 0, 0, 0, 0);
        }
    }

	/// <summary>
	/// Reverses each step Awake took for guide play. The timer component is enabled before Resume,
	/// so its labels and its Update come back together.
	/// </summary>
	public void FinishGuideKillCar()
	{
		gameTimer.enabled = true;
        gameTimer.Resume();
		dynamicObjectGenerator.enabled = true;
		rankSetup.SetAllShowState(true);
		mapController.enabled = true;
		mapController.SetEnable();
		pauseController.SetActiveRecursively(true);
	}
	
    void OnEnable()
    {
        if (shouldShowGameOver) {
            ShowGameOverUI(mSuccess);
            shouldShowGameOver = false;
        }
    }

    private void CheckShowModeDesc() {
        int mode = GlobalManager.getModeIndex();
        bool firstEnter = false;
        string tips = null;
        // Any mode other than these three leaves tips null.
        switch(mode) {
            case Mode.Mode_Combat:
                tips = CombatModeTips;
                firstEnter = PersistenceHelper.GetFirstCombatState();
                break;
            case Mode.Mode_Cup:
                tips = RaceModeTips;
                firstEnter = PersistenceHelper.GetFirstKindomState();
                break;
            case Mode.Mode_Race:
                tips = KingdomModeTips;
                firstEnter = PersistenceHelper.GetFirstRaceState();
                break;
        }

		firstEnter = true;
        if (firstEnter) {
            GameObject desc = NGUITools.AddChild(gameObject, PrefabSources.GetUIDriverName());
            UILabel label = desc.GetComponent<UILabel>();
            label.width = Screen.width;
            label.text = tips;
            label.color = Color.red;

            TweenAlpha labelFadeIn = desc.AddComponent<TweenAlpha>();
            TweenAlpha labelFadeOut = desc.AddComponent<TweenAlpha>();
            ExTweenAnchor tweenFromBottom = desc.AddComponent<ExTweenAnchor>();

            int bottomOffsetInScreenSize = 100;
            int bottomInScreen = 400;

            // The label starts anchored 400 units up from the bottom of this screen.
            label.SetAnchor(gameObject, 0, bottomInScreen, 0, 0);
            // Values move from bottomInScreen (400) to 400 - 100 = 300 and from 0 to -100, so the
            // label shifts by the 100 offset over 0.5 s.
            tweenFromBottom.Set(0, 0, 0, 0, 
                bottomInScreen,
                bottomInScreen - bottomOffsetInScreenSize, 
                0, -bottomOffsetInScreenSize);
            tweenFromBottom.SetDuration(0.5f);
            tweenFromBottom.Begin();

            float labelDisplayTime = 3f;
            labelFadeIn.from = 0;
            labelFadeIn.to = 1;
            labelFadeIn.duration = labelDisplayTime;
            labelFadeIn.PlayForward();
            labelFadeOut.from = 1;
            labelFadeOut.to = 0;
            labelFadeOut.duration = 2;
            // The fade-out delay is 3 + 2 = 5 s.
            labelFadeOut.delay = labelDisplayTime + 2;
            labelFadeOut.PlayForward();

            // The label is destroyed 5 s (3 + 2) after it is created.
            Destroy(desc, labelDisplayTime + 2f);
        }
    }

    void Start()
    {
        gameoverMessageHandler = new GameOverMessageHandler(this);
    }

    void OnDestroy() {
        gameoverMessageHandler.remove();
		if(mGuideKillCarFinishHandler != null)
		{
			mGuideKillCarFinishHandler.remove();
		}
    }

    /// <summary>
    /// Stretches the rating prompt over the whole screen. CloseRating is added to this screen's
    /// object rather than to the prompt, and holds a reference back to this screen.
    /// </summary>
    private void ShowRateUI() {
        rate = NGUITools.AddChild(gameObject, PrefabSources.GetUIRatePrefab());
        UIWidget widget = rate.GetComponent<UIWidget>();
        widget.SetAnchor(gameObject, 0, 0, 0, 0);
        CloseRating closeRating = gameObject.AddComponent<CloseRating>();
        closeRating.buttonType = ButtonClickMsg.ButtonType.CloseRate;
        closeRating.gameScreen = this;
    }

    public void CloseFullScreenSmallCompleted() {
        // Shows the result panel only if none is visible, so a repeated completion callback can't
        // create a second panel.
        if ((gameOverUI == null) || (!gameOverUI.active)) {
            ShowGameOverUI(mSuccess);
        }
    }

    private void CloseRate() {
        if (rate != null && rate.active) {
            Destroy(rate);
            rate = null;
        }
    }

    public void CloseRateCompleted() {
        CloseRate();
        ShowGameOverUI(mSuccess);
        // Cleared so that OnEnable won't show the panel a second time.
        shouldShowGameOver = false;
    }

    /// <summary>
    /// Stores the outcome in mSuccess for the deferred paths and silences the player car's sounds.
    /// It then takes one of three next steps: the rating prompt, the full-screen overlay if it is
    /// ready, or the result panel directly.
    /// </summary>
    public void Handle(bool success) {
        mSuccess = success;

        bool enableRate = true;
        
        GameObject.Find("CarCollections").GetComponent<StartGame>().selectedCar.GetComponent<SoundController>().CloseAllSound();
        
        if (enableRate) {
            bool haveRated = PersistenceHelper.IsRated();
            if (!haveRated) {
                ShowRateUI();
                // Marked as rated at once, so the prompt appears at most once. The return leaves
                // the result panel to CloseRateCompleted or the back key.
                PersistenceHelper.Rate();
                return;
            }
        }

        if (AndroidUnityInteract.isFullScreenSmallReady()) {
            AndroidUnityInteract.showFullScreenSmall();
            // The panel waits for OnEnable or CloseFullScreenSmallCompleted.
            shouldShowGameOver = true;
        } else {
            ShowGameOverUI(success);
            shouldShowGameOver = false;
        }
    }

    private void ShowGameOverUI(bool success)
    {
        int levelNo = GlobalManager.getLevelNo();

        int score = GameData.getScoreNumber(CarInfos.getPlayerDriverName());
        int killCount = GameData.getKillCount();
        // Death mode has no ranking, so rank is fixed at 4, outside the podium range. It can then
        // count as a win only through success.
        int rank = GlobalManager.getModeIndex() != Mode.Mode_Death ? GameData.getPlayerRank() : 4;
        int playerRewardExp = 0;

        // A podium rank (3 or better) or success counts as a win, and success forces rank 1. For
        // example, rank 4 with success becomes rank 1 and earns the rank-1 EXP reward.
        if (rank <= 3 || success) {
            if (success) rank = 1;
            
            playerRewardExp = LevelReward.getTopRankRewardEXP(rank);
            if (rank == 1) {
                // stage_win is logged only when the stored rank for this level is not already 1.
                if (LevelData.GetRank(levelNo) != rank) { //new best rank record
                    AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.stage_win, levelNo);
                }
            }
            gameOverUI = NGUITools.AddChild(gameObject, PrefabSources.GetUISettlement());
            UIPanel panel = gameOverUI.GetComponent<UIPanel>();
            // In NGUI, offsets of -10/+10 extend the panel 10 units past each edge of this screen.
            panel.SetAnchor(gameObject, -10, -10, 10, 10);
            if (rank == 1) {
                AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.stage_playtimes01, levelNo);
            } else if (rank == 2) {
                AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.stage_playtimes02, levelNo);
            } else {
                AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.stage_playtimes03, levelNo);
            }
        } else {
            // stage_loss is sent only when RecordFirstFailureLevel returns true; the fail play
            // count below is sent on every loss.
            bool record = LevelData.RecordFirstFailureLevel(levelNo);
            if (record) {
                AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.stage_loss, levelNo);
            }
            
            AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.stage_playtimesfail, levelNo);
            gameOverUI = NGUITools.AddChild(gameObject, PrefabSources.GetUILossSettlement());
            UIPanel panel = gameOverUI.GetComponent<UIPanel>();
            panel.SetAnchor(gameObject, -10, -10, 10, 10);
        }

        // Each kill adds 30 coins, so 4 kills add 120 on top of the level's base coin reward.
        int killBonus = killCount * 30;
        int deadCount = GameData.getDeadCount();

        int modeIndex = GlobalManager.getModeIndex();

        DailyTask.settlement(modeIndex, killCount, deadCount, rank);

        // Modes with a time format record the mode's timer as their performance; all other modes
        // record the score.
        int performance = (LevelData.IsTimeFormat(modeIndex) ? (int) Mode.INSTANCE.timer : score);
        LevelData.RecordBestPerformance(levelNo, rank, performance);
        int baseCoinReward = LevelData.GetLevelBasicCoinReward(levelNo);
        int baseEXPReward = LevelData.GetLevelBasicEXPReward(levelNo);

        int coinReward = baseCoinReward + killBonus;
        // playerRewardExp stays 0 on a loss, so a loss earns only the base EXP.
        int expReward = baseEXPReward + playerRewardExp;
        bool completedLevelTask = LevelData.RecordLevelTask(levelNo);
        if (completedLevelTask) {
            AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.stage_stagetask, GlobalManager.getLevelNo());
        }
        // A level task that RecordLevelTask reports as completed is worth 5 gems; otherwise 0.
        int gemsReward = (completedLevelTask ? 5 : 0);

        gameOverUI.GetComponent<ShowSettlement>().updateUI(success, gemsReward, rank, playerRewardExp, killCount, killBonus, coinReward, expReward, score);

        // Each reward is added with the flag false. A single Flush afterwards saves them, and only
        // if at least one reward was positive.
        bool hasChanged = false;
        if (gemsReward > 0) {
            GlobalManager.addGem(gemsReward, false);
            hasChanged = true;
        }
        if (coinReward > 0) {
            hasChanged = true;
            GlobalManager.addCoin(coinReward, false);
        }
        if (expReward > 0) {
            hasChanged = true;
            GlobalManager.addPlayerEXP(expReward, false);
        }
        if (hasChanged) {
            PersistenceHelper.Flush();
        }
    }

    private void Update()
    {
        bool backPressed = PlatformMgr.IsKeyBackDown();	
        // The back key is ignored during guide play. Otherwise it hides the overlay, or closes the
        // rating prompt and shows the result panel in its place. If no result panel is visible, it
        // toggles pause.
        if (backPressed) {
			if(GlobalManager.GetGuideInGame())
			{
				return;
			}
            if (AndroidUnityInteract.isFullScreenSmallShowing()) {
                AndroidUnityInteract.hideFullScreenSmall();
            } else if (rate != null && rate.active) {
                CloseRate();
                ShowGameOverUI(mSuccess);
            } else if (!((gameOverUI != null) && (gameOverUI.active))) {
                if (!pause.active) {
                    UIMsgBridge.receiveMsg(pause, ButtonClickMsg.ButtonType.GamePause);
                } else {
                    UIMsgBridge.receiveMsg(pause, ButtonClickMsg.ButtonType.GameResume);
                }
            }

        }
    }


}
