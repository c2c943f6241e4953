/*
 * Decides which menu screen opens, registers the screen's dialogs and answers the back key. Awake
 * fixes the screen index before Start uses it to show the start dialog or the prop screen. Start
 * also plays the music, makes the day's tasks, adds the daily-reward button while today's reward
 * is uncollected, and shows either the limited-time offer or its button. Update handles one back
 * press per frame: it hides the exit prompt, else closes the newest open registered dialog, else
 * sends the current screen's back message or shows the exit prompt.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The main screen's frame beside MainScreen: its panels and purchase dialog, the dialogs opened
/// on it, the screen it opens with (back from a match: the levels), and the back key.
/// </summary>
public class DoodleScreen : MonoBehaviour
{
    public GameObject ui;
    public GameObject top;
    public GameObject garage;
    public GameObject viewMode;
    public GameObject purchaseDialog;
    public UILabel purchaseTitle;
    public UILabel purchasePrice;
    public UISprite purchaseCurrency;
    public GameObject videoRewardCompleted;
    public CarSelectSceneCameraCtl cameraCtl;

    /// <summary>
    /// Back-key stack: Update scans it from the end, so the active dialog registered last closes
    /// first, and AddDynamicDialog skips duplicates so a dialog keeps its first place.
    /// </summary>
    private List<GameObject> mDynamicDialogs = new List<GameObject>();
    /// <summary>
    /// Made on the first back press that finds nothing else to close on the main screen, then
    /// reused.
    /// </summary>
    private GameObject mExitGame;

    public void AddDynamicDialog(GameObject dialog)
    {
        if (!mDynamicDialogs.Contains(dialog))
        {
            mDynamicDialogs.Add(dialog);
        }
    }

    public void RemoveDynamicDialog(GameObject dialog)
    {
        mDynamicDialogs.Remove(dialog);
    }

    void Awake()
    {
        MainScreen.videoRewardCompleted = videoRewardCompleted;
        // Back from a match, the start screen opens; the prop screen is kept; any other index, the
        // shop included, falls back to the main screen.
        int screen = MainUIController.ScreenIndex;
        if (screen == MainUIController.GameScreen)
        {
            screen = MainUIController.StartScreen;
        }
        else if (screen != MainUIController.PropScreen)
        {
            screen = MainUIController.MainScreen;
        }
        MainUIController.SetCurrentScreen(screen);
    }

    void Start()
    {
        BackgroundMusics.Play();
        DailyTask.init();
        MainScreen mainScreen = GetComponent<MainScreen>();
        // The screen's own dialogs go first, so the back key closes any opened later before them.
        AddDynamicDialog(viewMode);
        AddDynamicDialog(purchaseDialog);
        AddDynamicDialog(mainScreen.setting);
        AddDynamicDialog(mainScreen.dailyTask);
        AddDynamicDialog(videoRewardCompleted);
        if (!DailyReward.isCollected())
        {
            mainScreen.SetDailyRewardButton(NGUITools.AddChild(mainScreen.bottom, PrefabSources.GetUIDailyRewardButton()));
        }
        if (GlobalManager.GetGuideFirstGameState())
        {
            // The offer's time runs from the first start, as ShowLimitedTimeOffer keeps it.
            PersistenceHelper.SaveLimitedTimeOfferDate(PersistenceHelper.GetLimitedTimeOfferDate());
            mainScreen.ShowLimitedTimeOfferButton();
        }
        else
        {
            mainScreen.ShowLimitedTimeOffer();
        }
        if (MainUIController.ScreenIndex == MainUIController.StartScreen)
        {
            mainScreen.bottom.SetActive(false);
            mainScreen.middle.GetComponent<StartDialog>().Show();
        }
        else if (MainUIController.ScreenIndex == MainUIController.PropScreen)
        {
            UIMsgBridge.GotoPropScreen();
        }
    }

    void Update()
    {
        if (!PlatformMgr.IsKeyBackDown())
        {
            return;
        }
        // Checked before the dialogs, so a back press while the exit prompt shows only hides it.
        if (mExitGame != null && mExitGame.active)
        {
            mExitGame.SetActive(false);
            return;
        }
        for (int i = mDynamicDialogs.Count - 1; i >= 0; --i)
        {
            GameObject dialog = mDynamicDialogs[i];
            // Destroyed dialogs stay in the list and compare equal to null in Unity, so they are
            // passed over.
            if (dialog != null && dialog.active)
            {
                UIMsgBridge.Close(dialog);
                return;
            }
        }
        switch (MainUIController.ScreenIndex)
        {
            case MainUIController.ShopScreen:
                UIMsgBridge.receiveMsg(gameObject, ButtonClickMsg.ButtonType.ShopBack);
                break;
            case MainUIController.PropScreen:
                UIMsgBridge.receiveMsg(gameObject, ButtonClickMsg.ButtonType.Back);
                break;
            case MainUIController.StartScreen:
                UIMsgBridge.receiveMsg(gameObject, ButtonClickMsg.ButtonType.HideStart);
                break;
            // The main screen has no back target, so back asks about leaving the game.
            default:
                if (mExitGame == null)
                {
                    mExitGame = NGUITools.AddChild(ui, PrefabSources.GetUIExitGame());
                }
                mExitGame.SetActive(true);
                break;
        }
    }
}
