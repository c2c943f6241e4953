using System;
using UnityEngine;

/// <summary>
/// The limited-time offer (PlayerCareer.LTO_Car and LTO_Prop), on its main-screen button and on its
/// dialog: both show the time left until the deadline, 48 hours after the offer began. At the
/// deadline the offer ends for good (Msg_CloseLTO). It is bought through billing.
/// </summary>
public class LimitedTimeOfferDialog : MonoBehaviour
{
    public UILabel timeLabel;

    private MainScreen mMainScreen;
    private DateTime mStart;
    private DateTime mDeadLine;
    private bool mTimeSet;
    private bool mExpired;
    private int mShownSeconds = -1;
    private GameObject mDialog;

    public void SetMainScreen(MainScreen mainScreen)
    {
        mMainScreen = mainScreen;
    }

    public void SetTime(DateTime start, DateTime deadLine)
    {
        mStart = start;
        mDeadLine = deadLine;
        mTimeSet = true;
        UpdateButton();
    }

    /// <summary>Shows the time left, hours:minutes:seconds, once the offer's time is set.</summary>
    public void UpdateButton()
    {
        if (!mTimeSet)
        {
            return;
        }
        TimeSpan left = mDeadLine - DateTime.Now;
        if (left < TimeSpan.Zero)
        {
            left = TimeSpan.Zero;
        }
        int seconds = (int)left.TotalSeconds;
        if (seconds != mShownSeconds)
        {
            mShownSeconds = seconds;
            timeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }
    }

    void Update()
    {
        UpdateButton();
        if (mTimeSet && !mExpired && DateTime.Now >= mDeadLine)
        {
            mExpired = true;
            PersistenceHelper.SaveLimitedTimeOfferState(false);
            Message message = new Message();
            message.what = Message.Msg_CloseLTO;
            MessageControllCentercs.getInstance().sendMessage(message);
        }
    }

    /// <summary>The offer's dialog, made once and shown again afterwards.</summary>
    public GameObject CreateDialog()
    {
        if (mDialog == null)
        {
            mDialog = NGUITools.AddChild(mMainScreen.GetComponent<DoodleScreen>().ui, PrefabSources.GetUILimitedTimeOfferDialog());
            LimitedTimeOfferDialog dialog = mDialog.GetComponent<LimitedTimeOfferDialog>();
            dialog.SetMainScreen(mMainScreen);
            dialog.SetTime(mStart, mDeadLine);
        }
        else
        {
            mDialog.SetActive(true);
        }
        return mDialog;
    }

    /// <summary>Asks billing for the offer; paid, it gives the car and the prop and ends the offer.</summary>
    public void Purchase()
    {
        Billing.Pay("limited_time_offer", OnPaid);
    }

    void OnPaid(bool paid)
    {
        if (!paid)
        {
            return;
        }
        CarInfos.ownCar(PlayerCareer.LTO_Car);
        CarInfos.saveCar(PlayerCareer.LTO_Car, true);
        GlobalManager.savePropState(PlayerCareer.LTO_Prop, true);
        PersistenceHelper.SaveLimitedTimeOfferState(false);
        Message prop = new Message();
        prop.what = Message.Msg_UnlockProp;
        prop.value1 = PlayerCareer.LTO_Prop;
        MessageControllCentercs.getInstance().sendMessage(prop);
        Message close = new Message();
        close.what = Message.Msg_CloseLTO;
        MessageControllCentercs.getInstance().sendMessage(close);
    }
}
