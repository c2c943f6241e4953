/*
 * Forwards each click on its NGUI widget to UIMsgBridge, tagged with the button's configured type,
 * then plays a click sound when the sound setting is on. Awake adds OnClickButton to the object's
 * UIEventListener. The sound source is built on the first click that has sound on and is reused
 * for later clicks.
 */
using UnityEngine;

public class ButtonClickMsg : MonoBehaviour
{
	public enum ButtonType
	{
		Home,
		View,
		Go,
		MainNextCar,
		MainPreCar,
		MainSetting,
		MainSelectCar,
		MainSelectProp,
		GotoMainScreen,
		GotoShopScreen,
		GotoPropScreen,
		GameBegin,
		Shop_ShowTagGem,
		Shop_ShowTagGold,
		Prop_CloseDialog,
		Prop_PurchaseFragment,
		Prop_WatchTV,
		GamePause,
		GameResume,
		Prop_CoinPurchase,
		Prop_PearlPurchase,
		SelectCar,
		Car_CoinPurchase,
		Car_PearlPurchase,
		CarAttackPurchase,
		CarSpeedPurchase,
		CarLifePurchase,
		OpenDailyReward,
		HideDailyReward,
		HideDailyTask,
		DailyRewardCollection,
		OpenDailyTaskDialog,
		TouchToClose,
		OpenSettingDialog,
		ChangeRadio,
		HideStart,
		StartDialog,
		SelectLevel,
		GameRestart,
		LevelTaskInfo,
        ShowPurchaseCarWithCoinDialog,
        ShowPurchaseCarWithGemDialog,
        Back,
        ShopBack,
        ShowPurchasePropWithCoinDialog,
        ShowPurchasePropWithGemDialog,
        ShowPurchaseCoinWithGemDialog,
        PurchaseCoinWithGemDialogOk,
        PurchaseDialogOk,
        OpenLimitedTimeOfferDialog,
        StartMoreGame,
        Rate,
        CloseRate,
        QuitGame,
        Bill,
        HideSetting,
        LossGuide,

        GameContinue,

        TestAddLevel,
        UnlockLevel,
        GuideInGame,

        ClickRewardVideo,
		None,
	}
	/// <summary>
	/// Set per button. It is both the message passed to UIMsgBridge and the key used to pick the
	/// click sound.
	/// </summary>
	public ButtonType buttonType;

	private AudioSource mAudioSource;
    private GameObject mCamera;

    void Awake()
    {
        UIEventListener listener = UIEventListener.Get(this.gameObject);
        listener.onClick += OnClickButton;
    }

    void OnClickButton(GameObject button)
    {
        // The message is sent before the sound check, so it still goes out when sound is off.
        UIMsgBridge.receiveMsg(button, buttonType);
        
        if (GlobalManager.getSettingSoundState())
        {
            // Each button adds its own AudioSource to the object tagged MainCamera, not to itself.
            // The clip is chosen only once here, so a later change of buttonType
            // (CarUnlockInfo.SetUnlock does this) changes the message but not the sound.
            if (mAudioSource == null)
            {
                mCamera = GameObject.FindGameObjectWithTag("MainCamera");
                mAudioSource = mCamera.AddComponent<AudioSource>();
                mAudioSource.clip = PrefabSources.GetAudioClip(buttonType);
                mAudioSource.playOnAwake = false;
                mAudioSource.pitch = 1;
                mAudioSource.volume = DocumentData.SoundVolumn;
            }

            mAudioSource.Play();
        }
    }
}
