/*
 * Loads UI prefabs by name from the "UI/" folder under Resources. Most getters cache the prefab in
 * a static field and reload only while that field is null. The kill-car, king-cup and race guide
 * getters load again on every call, and the purchase-car guide returns the first-game step-one
 * prefab. Resources.Load returns null for a missing name, so a cached getter tries again on its
 * next call.
 */
using UnityEngine;

public static class UIPrefabContainer {

	private static GameObject UIRate;
	private static GameObject UIExitGame;
    private static GameObject UILimitedTimeOfferButton;
    private static GameObject UILimitedTimeOfferDialog;
    private static GameObject UIDailyRewardButton;
	private static GameObject UIDailyRewardDialog;
    private static GameObject UIPropBuyNowGem;
    private static GameObject UIPropBuyNowCoin;
    private static GameObject UIPropLock;
	private static GameObject UIPropName;
	private static GameObject UISettlement;
	private static GameObject UILossSettlement;
	private static GameObject UIShop;
	private static GameObject UIDriverName;
	private static GameObject UIDriverBlood;
	private static GameObject UIMoreGameHint;
	private static GameObject UIGuideFirstTime;
	private static GameObject UIGuideFirstTime2;
	private static GameObject UIGuidePurchaseCar;
	
	/// <summary>
	/// Folder prefix inside Resources, joined to each prefab name.
	/// </summary>
	private static string UI = "UI/";
	/// <summary>
	/// Shares the step-one prefab and its cache instead of loading a prefab of its own.
	/// </summary>
	public static GameObject GetUIGuidePurchaseCarPrefab() {
		return GetUIGuideFirstGame1Prefab();
	}
	
	/// <summary>
	/// Not cached: each call goes back to Resources.Load.
	/// </summary>
	public static GameObject GetUIGuideKillCar() {
		return (GameObject)Resources.Load(UI + "GuideKillCar");
	}
	
	public static GameObject GetUIGuideKingCup() {
		return (GameObject)Resources.Load(UI + "GuideKingCup");
	}
	
	public static GameObject GetUIGuideRace() {
		return (GameObject)Resources.Load(UI + "GuideRace");
	}
	
	/// <summary>
	/// The null test uses Unity's overloaded equality, so a destroyed prefab also triggers a
	/// reload; the GameObject cast throws if the asset is of another type.
	/// </summary>
	public static GameObject GetUIRatePrefab() {
		if (UIRate == null) {
			UIRate = (GameObject)Resources.Load(UI + "RateContainer");
		}
		return UIRate;
	}
	
	/// <summary>
	/// Also serves GetUIGuidePurchaseCarPrefab, so both return one loaded instance.
	/// </summary>
	public static GameObject GetUIGuideFirstGame1Prefab() {
		if (UIGuideFirstTime == null) {
			UIGuideFirstTime = (GameObject) Resources.Load(UI + "GuideFirstGameStep1");
		}
		return UIGuideFirstTime;
	}
	
	/// <summary>
	/// Every getter below follows the same lazy pattern with its own field and resource name, so
	/// adding a prefab needs both a field and a getter.
	/// </summary>
	public static GameObject GetUIExitGame() {
		if (UIExitGame == null) {
			UIExitGame = (GameObject) Resources.Load(UI + "ExitGame");
		}
		return UIExitGame;
	}

    public static GameObject GetUIDailyRewardButton()
    {
        if (UIDailyRewardButton == null)
        {
            UIDailyRewardButton = (GameObject)Resources.Load(UI + "UIDailyRewardButton");
        }
        return UIDailyRewardButton;
    }

	public static GameObject GetUIDailyRewardDialog()
	{
		if (UIDailyRewardDialog == null)
		{
			UIDailyRewardDialog = (GameObject)Resources.Load(UI + "UIDailyRewardDialog");
		}
		return UIDailyRewardDialog;
	}

    public static GameObject GetUILimitedTimeOfferButton()
    {
        if (UILimitedTimeOfferButton == null)
        {
            UILimitedTimeOfferButton = (GameObject)Resources.Load(UI + "LimitedTimeOfferButton");
        }
        return UILimitedTimeOfferButton;
    }

    public static GameObject GetUILimitedTimeOfferDialog()
    {
        if (UILimitedTimeOfferDialog == null)
        {
            UILimitedTimeOfferDialog = (GameObject)Resources.Load(UI + "LimitedTimeOfferDialog");
        }
        return UILimitedTimeOfferDialog;
    }

	public static GameObject GetUIDriverName() {
		if (UIDriverName == null) {
			UIDriverName = (GameObject) Resources.Load(UI + "UIDriverName");
		}
		return UIDriverName;
	}
	
	public static GameObject GetUIDriverBlood() {
		if (UIDriverBlood == null) {
			UIDriverBlood = (GameObject) Resources.Load(UI + "UIDriverBlood");
		}
		return UIDriverBlood;
	}

    public static GameObject GetUIPropBuyNowGem()
    {
        if (UIPropBuyNowGem == null)
        {
            UIPropBuyNowGem = (GameObject)Resources.Load(UI + "UIPropBuyNowGem");
        }
        return UIPropBuyNowGem;
    }

    public static GameObject GetUIPropBuyNowCoin()
    {
        if (UIPropBuyNowCoin == null)
        {
            UIPropBuyNowCoin = (GameObject)Resources.Load(UI + "UIPropBuyNowCoin");
        }
        return UIPropBuyNowCoin;
    }
	public static GameObject GetUIPropLock() {
        if (UIPropLock == null) {
            UIPropLock = (GameObject)Resources.Load(UI + "UIPropLock");
		}
		return UIPropLock;
	}
	
	public static GameObject GetUIPropName() {
		if (UIPropName == null) {
			UIPropName = (GameObject) Resources.Load(UI + "UIPropName");
		}
		return UIPropName;
	}
	
	public static GameObject GetUISettlement() {
		if (UISettlement == null) {
			UISettlement = (GameObject) Resources.Load(UI + "UISettlement");
		}
		return UISettlement;
	}
	
	public static GameObject GetUILossSettlement() {
		if (UILossSettlement == null) {
			UILossSettlement = (GameObject) Resources.Load(UI + "UILossSettlement");
		}
		return UILossSettlement;
	}
	
	public static GameObject GetUIShop() {
		if (UIShop == null) {
			UIShop = (GameObject) Resources.Load(UI + "UIShop");
		}
		return UIShop;
	}
	
	public static GameObject GetUIMoreGameHint() {
		if (UIMoreGameHint == null) {
			UIMoreGameHint = (GameObject) Resources.Load(UI + "MoreGameHint");
		}
		return UIMoreGameHint;
	}
}
