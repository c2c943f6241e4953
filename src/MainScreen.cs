/*
 * Manages the pop-ups and buttons of the main screen: the limited-time offer and the daily reward.
 * Both are registered with the DoodleScreen component as dynamic dialogs. The offer rests on a
 * persisted on/off state and a start time. A button is created under the middle panel once that
 * time has passed, and on the first showing a full dialog is opened as well. Message handlers
 * created here are removed in OnDestroy.
 */
using System;
using UnityEngine;

public partial class MainScreen : MonoBehaviour
{
    GameObject mExitGame;
    GameObject limitedTimeOfferDialog;
    public GameObject middle;
    public GameObject bottom;
    public GameObject levelSelect;
    public CarSelection carSelection;
    public GameObject dailyTask;
    public GameObject setting;
    public static GameObject videoRewardCompleted;
    GameObject mLimitedTimeOfferButton;
    GameObject dailyReward;
    GameObject dailyRewardButton;
    bool mfirstLimitedTimeOffer;
    MessageHandler mLTOMessageHandler;
    MessageHandler mVideoRewardCompleted;

    // Use this for initialization
    void Start()
    {
        // Handles reward-video completion for the main screen type and calls
        // ShowVideoRewardCompleted when notified.
        RewardVideoCompleted completed = new RewardVideoCompleted();
        completed.screenType = RewardVideo.ScreenType.Main;
        completed.SetCallBack(ShowVideoRewardCompleted);
        mVideoRewardCompleted = completed;
        ShowVideoButton();
        mVideoReady = new VideoReadyHandler(ShowVideoButton);
    }


    /// <summary>
    /// Fully closes the offer: the dialog is unregistered from StartDialog and DoodleScreen, then
    /// destroyed, and the button is destroyed too.
    /// </summary>
    public void CloseLimitedTimeOffer()
    {
        if (limitedTimeOfferDialog != null)
        {
            limitedTimeOfferDialog.SetActiveRecursively(false);
            middle.GetComponent<StartDialog>().limitedTimeOffer = null;
            GetComponent<DoodleScreen>().RemoveDynamicDialog(limitedTimeOfferDialog);
            Destroy(limitedTimeOfferDialog);
            limitedTimeOfferDialog = null;
        }

        if (mLimitedTimeOfferButton != null)
        {
            mLimitedTimeOfferButton.SetActiveRecursively(false);
            Destroy(mLimitedTimeOfferButton);
            mLimitedTimeOfferButton = null;
        }
    }

    public void Show()
    {
        carSelection.EnableCurrentCar();
    }

    public GameObject GetDailyRewardButton()
    {
        return dailyRewardButton;
    }

    public GameObject GetLimitedTimeOfferButton()
    {
        return mLimitedTimeOfferButton;
    }

    public void SetLimitedTimeOffer(GameObject lto)
    {
        limitedTimeOfferDialog = lto;
        GetComponent<DoodleScreen>().AddDynamicDialog(lto);
    }

    /// <summary>
    /// Unlike CloseLimitedTimeOffer, this only drops the references and unregisters the dialog,
    /// without deactivating or destroying the dialog or button objects. Nothing happens when no
    /// dialog is set, even if a button exists.
    /// </summary>
    public void RemoveLimitedTimeOffer()
    {
        if (limitedTimeOfferDialog != null)
        {
            middle.GetComponent<StartDialog>().limitedTimeOffer = null;
            GetComponent<DoodleScreen>().RemoveDynamicDialog(limitedTimeOfferDialog);
            limitedTimeOfferDialog = null;
            mLimitedTimeOfferButton = null;
        }
    }

    /// <summary>
    /// Unregisters the daily reward and clears both references without destroying the objects.
    /// </summary>
    public void RemoveDailyReward()
    {
        if (dailyReward != null)
        {
            GetComponent<DoodleScreen>().RemoveDynamicDialog(dailyReward);
            dailyReward = null;
            dailyRewardButton = null;
        }
    }

    public void SetDailyRewardButton(GameObject button)
    {
        dailyRewardButton = button;
    }

    public void SetDailyReward(GameObject dailyReward)
    {
        this.dailyReward = dailyReward;
        GetComponent<DoodleScreen>().AddDynamicDialog(dailyReward);
    }

    /// <summary>
    /// Creates the offer button from its prefab as a child of middle on first call, links it to
    /// this screen and to StartDialog, and installs the handler that closes the offer on message
    /// 19. Later calls return the existing button's component.
    /// </summary>
    LimitedTimeOfferDialog CreateLimitedTimeOfferButton()
    {
        if (mLimitedTimeOfferButton == null)
        {
            mLimitedTimeOfferButton = NGUITools.AddChild(middle, PrefabSources.GetUILimitedTimeOfferButton());
            LimitedTimeOfferDialog lto = mLimitedTimeOfferButton.GetComponent<LimitedTimeOfferDialog>();
            lto.SetMainScreen(this);
            lto.UpdateButton();
            middle.GetComponent<StartDialog>().limitedTimeOffer = mLimitedTimeOfferButton;
            mLTOMessageHandler = new LTOMessageHandler(this);
            return lto;
        }
        else
        {
            return mLimitedTimeOfferButton.GetComponent<LimitedTimeOfferDialog>();
        }
    }

    /// <summary>
    /// Returns false when no offer dialog is held, otherwise the dialog's active flag.
    /// </summary>
    public bool IsLimitedTimeOfferShowing()
    {
        if (limitedTimeOfferDialog == null)
        {
            return false;
        }
        return limitedTimeOfferDialog.active;
    }

    /// <summary>
    /// An existing button is only reactivated. With no button, the persisted state and start time
    /// decide whether a new one is created.
    /// </summary>
    public void ShowLimitedTimeOfferButton()
    {
        if (mLimitedTimeOfferButton == null)
        {
            bool state = PersistenceHelper.GetLimitedTimeOfferState();
            if (state)
            {
                string date = PersistenceHelper.GetLimitedTimeOfferDate();
                DateTime currentTime = DateTime.Now;
                DateTime limitTime = DateTime.Parse(date);
                // The offer ends 2880 minutes (48 hours) after its stored start time.
                DateTime deadLine = limitTime.AddMinutes(2880);

                // A button is created only when the start time is already in the past. A stored
                // time still in the future clears the saved state instead.
                if (limitTime.CompareTo(currentTime) < 0)
                {
                    LimitedTimeOfferDialog lto = CreateLimitedTimeOfferButton();
                    lto.SetTime(limitTime, deadLine);
                    if (!lto.gameObject.active)
                    {
                        lto.gameObject.SetActiveRecursively(true);
                    }
                }
                else
                {
                    PersistenceHelper.SaveLimitedTimeOfferState(false);
                }
            }
        }
        else
        {
            if (!mLimitedTimeOfferButton.active)
            {
                mLimitedTimeOfferButton.SetActiveRecursively(true);
            }
        }
    }

    /// <summary>
    /// Returns true when the offer is active and its start time has passed, and false otherwise.
    /// The full dialog is created only while the persisted first-time flag is set. That flag is
    /// then cleared, so later calls only set up the button.
    /// </summary>
    public bool ShowLimitedTimeOffer()
    {
        bool state = PersistenceHelper.GetLimitedTimeOfferState();
        if (state)
        {
            string date = PersistenceHelper.GetLimitedTimeOfferDate();
            // The stored date string is written back unchanged before it is parsed.
            PersistenceHelper.SaveLimitedTimeOfferDate(date);
            DateTime currentTime = DateTime.Now;
            DateTime limitTime = DateTime.Parse(date);
            DateTime deadLine = limitTime.AddMinutes(2880);

            if (limitTime.CompareTo(currentTime) < 0)
            {
                LimitedTimeOfferDialog lto = CreateLimitedTimeOfferButton();
                lto.SetTime(limitTime, deadLine);
                mfirstLimitedTimeOffer = PersistenceHelper.GetLimitedTimeOfferFirstState();
                if (mfirstLimitedTimeOffer)
                {
                    PersistenceHelper.SaveLimitedTimeOfferFirstState(false);
                    SetLimitedTimeOffer(lto.CreateDialog());
                    return true;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                PersistenceHelper.SaveLimitedTimeOfferState(false);
            }
        }
        return false;
    }

    /// <summary>
    /// Removes the handlers this screen created, if present.
    /// </summary>
    void OnDestroy()
    {
        if (mLTOMessageHandler != null)
        {
            mLTOMessageHandler.remove();
        }
        if (mVideoRewardCompleted != null)
        {
            mVideoRewardCompleted.remove();
        }
        if (mVideoReady != null)
        {
            mVideoReady.remove();
        }
    }
}

/// <summary>
/// Routes messages to a MainScreen: code 19 closes the limited-time offer and reports the message
/// as handled, and any other code returns false.
/// </summary>
public class LTOMessageHandler : MessageHandler
{
    MainScreen mainScreen;

    public LTOMessageHandler(MainScreen mainScreen)
    {
        this.mainScreen = mainScreen;
    }

    public override bool handle(Message message)
    {
        if (message.what == 19)
        {
            mainScreen.CloseLimitedTimeOffer();
            return true;
        }
        return false;
    }
}
