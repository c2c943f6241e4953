/*
 * Each click enters through receiveMsg. It runs handle's switch, tells MainGuide.Next whether the
 * click did its job, and then calls process on each matching UIMsgProcessor in the scene.
 * Purchases take two clicks: a Show…Dialog method checks the item and stores the pending action
 * and type in static fields, and PurchaseDialogOk later charges for it and applies it, opening the
 * shop when money is short. The static fields keep that pending purchase, the chosen coin pack and
 * the shop and hint objects from one click to the next. Screen changes are recorded through
 * MainUIController.SetCurrentScreen, and the match's pause works through Time.timeScale.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// Carries out every button click (ButtonClickMsg, and the back key of the screens): the garage's
/// cars, props and upgrades with their purchase dialog, the screens of the main menu, the levels
/// and the match's pause and end, the shop, the daily reward and tasks, the settings and the
/// offers. Each click then moves the main screen's guide on and goes to the UIMsgProcessors
/// listening for its type.
/// </summary>
public static class UIMsgBridge
{
    /// <summary>
    /// Titles shown by OpenPurchaseDialog; the price and currency icon are set beside them.
    /// </summary>
    private const string Title_UnlockCar = "Unlock this car?";
    private const string Title_UpgradeSpeed = "Upgrade speed?";
    private const string Title_UpgradeLife = "Upgrade life?";
    private const string Title_UpgradeAttack = "Upgrade attack?";
    private const string Title_BuyProp = "Buy this prop?";

    // What the open purchase dialog buys on PurchaseDialogOk, and the car or prop type it is for.
    private static ButtonClickMsg.ButtonType sPending = ButtonClickMsg.ButtonType.None;
    /// <summary>
    /// The car type for car purchases and upgrades, or the prop type for props. It is kept after
    /// sPending is cleared, so GetPropType can still fall back on it.
    /// </summary>
    private static int sPendingType;
    /// <summary>
    /// The coin pack's position in the shop's list, set by ShowCoinDialog and read again when the
    /// coin dialog is confirmed.
    /// </summary>
    private static int sCoinIndex;
    /// <summary>
    /// The shop is built on first use and destroyed by CloseShop, so it is null whenever the shop
    /// is closed. ShowShopTag, ShowCoinDialog and BuyCoinWithGem read it, so they may only run
    /// while the shop is open.
    /// </summary>
    private static GameObject sShop;
    /// <summary>
    /// Built once and then only shown again; nothing here ever clears it.
    /// </summary>
    private static GameObject sMoreGameHint;
    /// <summary>
    /// A single builder reused by every daily task unit. OpenDailyTask empties it before each
    /// unit's initData.
    /// </summary>
    private static readonly StringBuilder sBuilder = new StringBuilder();

    public static void receiveMsg(GameObject sender, ButtonClickMsg.ButtonType buttonType)
    {
        // handle runs first, so the guide and the processors see the click after the main action
        // has changed the screens.
        bool done = handle(sender, buttonType);
        MainGuide.Next(buttonType, done);
        // The scene is searched on every click, so processors added or removed at runtime are
        // picked up. A click whose type matches no processor does nothing more.
        foreach (UIMsgProcessor processor in Object.FindObjectsOfType(typeof(UIMsgProcessor)))
        {
            if (processor.buttonType == buttonType)
            {
                processor.sender = sender;
                processor.process();
            }
        }
    }

    public static MainScreen GetMainScreen()
    {
        return (MainScreen)Object.FindObjectOfType(typeof(MainScreen));
    }

    static DoodleScreen GetDoodleScreen()
    {
        return GetMainScreen().GetComponent<DoodleScreen>();
    }

    static CarSelection GetCarSelection()
    {
        return GetMainScreen().carSelection;
    }

    static StartDialog GetStartDialog()
    {
        return GetMainScreen().middle.GetComponent<StartDialog>();
    }

    /// <summary>Returns whether the click did its job (a purchase paid, a level chosen...).</summary>
    static bool handle(GameObject sender, ButtonClickMsg.ButtonType buttonType)
    {
        switch (buttonType)
        {
            case ButtonClickMsg.ButtonType.Home:
                // Scene 0 is the main menu, which LeaveMatch loads. Anywhere else, Home leaves the
                // match for the main screen.
                if (Application.loadedLevel != 0)
                {
                    LeaveMatch(MainUIController.MainScreen);
                }
                else
                {
                    GotoMainScreen();
                }
                return true;
            case ButtonClickMsg.ButtonType.View:
                ShowView(true);
                return true;
            case ButtonClickMsg.ButtonType.Go:
                // The match's use-prop button (UseProp) fires its item itself.
                return true;
            case ButtonClickMsg.ButtonType.GameBegin:
                return BeginGame();
            case ButtonClickMsg.ButtonType.MainNextCar:
                GetCarSelection().Next();
                return true;
            case ButtonClickMsg.ButtonType.MainPreCar:
                GetCarSelection().Previous();
                return true;
            case ButtonClickMsg.ButtonType.OpenSettingDialog:
                GetMainScreen().setting.SetActive(true);
                return true;
            case ButtonClickMsg.ButtonType.HideSetting:
                GetMainScreen().setting.SetActive(false);
                return true;
            case ButtonClickMsg.ButtonType.MainSelectCar:
            case ButtonClickMsg.ButtonType.SelectCar:
                return SelectCar();
            case ButtonClickMsg.ButtonType.MainSelectProp:
                return SelectProp(sender);
            case ButtonClickMsg.ButtonType.Back:
                GotoMainScreen();
                return true;
            case ButtonClickMsg.ButtonType.GotoPropScreen:
                GotoPropScreen();
                return true;
            case ButtonClickMsg.ButtonType.GotoShopScreen:
                OpenShop(false);
                return true;
            case ButtonClickMsg.ButtonType.Shop_ShowTagGem:
                ShowShopTag(true);
                return true;
            case ButtonClickMsg.ButtonType.Shop_ShowTagGold:
                ShowShopTag(false);
                return true;
            case ButtonClickMsg.ButtonType.ShopBack:
                CloseShop();
                return true;
            case ButtonClickMsg.ButtonType.Prop_CloseDialog:
                GetCarSelection().hideAllPropBuyExcept(null);
                GetCarSelection().changeProp();
                return true;
            case ButtonClickMsg.ButtonType.ClickRewardVideo:
                // The video reward is paid by RewardVideoCompleted once a video was watched.
                JavaInf.ShowVideoAd(new object[] { "VIDEO_AD_1" });
                // This returns false because the reward is not paid yet when the ad opens.
                return false;
            case ButtonClickMsg.ButtonType.GamePause:
                Pause(true);
                return true;
            case ButtonClickMsg.ButtonType.GameResume:
                Pause(false);
                return true;
            case ButtonClickMsg.ButtonType.GameRestart:
                // Time.timeScale holds across scene loads. A paused match would otherwise restart
                // frozen, which is also why LeaveMatch resets it. The scene index matches
                // BeginGame's, so the same level reloads.
                Time.timeScale = 1;
                Application.LoadLevel(GlobalManager.getUnitySceneIndex() + 1);
                return true;
            case ButtonClickMsg.ButtonType.GameContinue:
                LeaveMatch(MainUIController.GameScreen);
                return true;
            case ButtonClickMsg.ButtonType.LossGuide:
                LeaveMatch(MainUIController.PropScreen);
                return true;
            case ButtonClickMsg.ButtonType.CarSpeedPurchase:
            case ButtonClickMsg.ButtonType.CarLifePurchase:
            case ButtonClickMsg.ButtonType.CarAttackPurchase:
                return ShowUpgradeDialog(buttonType);
            case ButtonClickMsg.ButtonType.OpenDailyReward:
                OpenDailyReward(sender);
                return true;
            case ButtonClickMsg.ButtonType.HideDailyReward:
                GetMainScreen().RemoveDailyReward();
                // The sender is a button inside the dialog, so its parent is the dialog that gets
                // destroyed.
                Object.Destroy(sender.transform.parent.gameObject);
                return true;
            case ButtonClickMsg.ButtonType.DailyRewardCollection:
                return CollectDailyReward(sender);
            case ButtonClickMsg.ButtonType.OpenDailyTaskDialog:
                OpenDailyTask();
                return true;
            case ButtonClickMsg.ButtonType.HideDailyTask:
                GetMainScreen().dailyTask.SetActive(false);
                return true;
            case ButtonClickMsg.ButtonType.TouchToClose:
                // TouchToClose buttons sit directly inside the dialog they close.
                Close(sender.transform.parent.gameObject);
                return true;
            case ButtonClickMsg.ButtonType.StartDialog:
            case ButtonClickMsg.ButtonType.UnlockLevel:
                ShowStart();
                return true;
            case ButtonClickMsg.ButtonType.HideStart:
                HideStart();
                return true;
            case ButtonClickMsg.ButtonType.SelectLevel:
                return SelectLevel(sender.GetComponent<LevelSelection>());
            case ButtonClickMsg.ButtonType.LevelTaskInfo:
                ShowLevelTask();
                return true;
            case ButtonClickMsg.ButtonType.ShowPurchaseCarWithCoinDialog:
                return ShowCarDialog(true);
            case ButtonClickMsg.ButtonType.ShowPurchaseCarWithGemDialog:
                return ShowCarDialog(false);
            case ButtonClickMsg.ButtonType.ShowPurchasePropWithCoinDialog:
                return ShowPropDialog(GetPropType(sender), true);
            case ButtonClickMsg.ButtonType.ShowPurchasePropWithGemDialog:
                return ShowPropDialog(GetPropType(sender), false);
            case ButtonClickMsg.ButtonType.PurchaseDialogOk:
                return PurchaseDialogOk();
            case ButtonClickMsg.ButtonType.ShowPurchaseCoinWithGemDialog:
                ShowCoinDialog(IndexInParent(sender.transform));
                return true;
            case ButtonClickMsg.ButtonType.PurchaseCoinWithGemDialogOk:
                return BuyCoinWithGem();
            case ButtonClickMsg.ButtonType.Bill:
                Bill(sender);
                // Billing answers later through its callback, so the click counts as not done.
                return false;
            case ButtonClickMsg.ButtonType.OpenLimitedTimeOfferDialog:
                OpenLimitedTimeOffer(sender.GetComponent<LimitedTimeOfferDialog>());
                return true;
            case ButtonClickMsg.ButtonType.StartMoreGame:
                ShowMoreGameHint();
                return true;
            case ButtonClickMsg.ButtonType.Rate:
                PersistenceHelper.Rate();
                // Rate handles CloseRate as a nested click. The guide and the CloseRate processors
                // run before Rate's own guide step and processors.
                receiveMsg(sender, ButtonClickMsg.ButtonType.CloseRate);
                return true;
            case ButtonClickMsg.ButtonType.QuitGame:
                Application.Quit();
                return true;
        }
        // CloseRate, ChangeRadio and GuideInGame are done by their UIMsgProcessors.
        return false;
    }

    static int IndexInParent(Transform item)
    {
        Transform parent = item.parent;
        // This returns the item's position among its siblings, or -1 if it is not found. A
        // parent's list of packs maps that position onto the PlayerCareer tables.
        for (int i = 0; i != parent.childCount; ++i)
        {
            if (parent.GetChild(i) == item)
            {
                return i;
            }
        }
        return -1;
    }

    static void SendMessage(int what, int value)
    {
        // The value goes in value1, for the listeners of MessageControllCentercs.
        Message message = new Message();
        message.what = what;
        message.value1 = value;
        MessageControllCentercs.getInstance().sendMessage(message);
    }

    static void SendMoney(bool coin)
    {
        // This sends the new balance of the chosen currency after a change. BuyCoinWithGem calls
        // it for both currencies.
        if (coin)
        {
            SendMessage(Message.Msg_UpdateCoin, GlobalManager.getCoin());
        }
        else
        {
            SendMessage(Message.Msg_UpdatePearl, GlobalManager.getGem());
        }
    }

    public static void GotoPropScreen()
    {
        MainScreen mainScreen = GetMainScreen();
        DoodleScreen doodleScreen = mainScreen.GetComponent<DoodleScreen>();
        // The screen is marked as the prop screen first, so the later UI updates see the new
        // screen.
        MainUIController.SetCurrentScreen(MainUIController.PropScreen);
        mainScreen.middle.SetActive(false);
        mainScreen.bottom.SetActive(false);
        doodleScreen.garage.SetActive(true);
        doodleScreen.cameraCtl.switchToProp();
        mainScreen.carSelection.updateDisplayUI();
    }

    static void GotoMainScreen()
    {
        // Closing the shop moves back to PreScreenIndex. If that was the start screen, the check
        // below only hides the start dialog.
        if (MainUIController.ScreenIndex == MainUIController.ShopScreen)
        {
            CloseShop();
        }
        // Going back from the start screen just hides the start dialog and returns. The garage and
        // camera stay as they are.
        if (MainUIController.ScreenIndex == MainUIController.StartScreen)
        {
            HideStart();
            return;
        }
        MainScreen mainScreen = GetMainScreen();
        DoodleScreen doodleScreen = mainScreen.GetComponent<DoodleScreen>();
        MainUIController.SetCurrentScreen(MainUIController.MainScreen);
        doodleScreen.garage.SetActive(false);
        mainScreen.middle.SetActive(true);
        mainScreen.bottom.SetActive(true);
        doodleScreen.cameraCtl.switchToMain();
        mainScreen.carSelection.hideAllPropBuyExcept(null);
        mainScreen.carSelection.setCarToSelected();
    }

    static void ShowView(bool view)
    {
        MainScreen mainScreen = GetMainScreen();
        DoodleScreen doodleScreen = mainScreen.GetComponent<DoodleScreen>();
        // View mode hides all the menu panels and shows only viewMode. Close(viewMode) calls this
        // with false to bring them back.
        mainScreen.middle.SetActive(!view);
        mainScreen.bottom.SetActive(!view);
        doodleScreen.top.SetActive(!view);
        doodleScreen.viewMode.SetActive(view);
    }

    /// <summary>Closes the dialog a TouchToClose button sits in, or the one the back key closes.</summary>
    public static void Close(GameObject dialog)
    {
        dialog.SetActive(false);
        DoodleScreen doodleScreen = GetDoodleScreen();
        // Only these two dialogs need more than being hidden.
        if (dialog == doodleScreen.viewMode)
        {
            ShowView(false);
        }
        else if (dialog == doodleScreen.purchaseDialog)
        {
            // Dismissing the purchase dialog this way cancels the pending purchase, so a later
            // PurchaseDialogOk buys nothing.
            sPending = ButtonClickMsg.ButtonType.None;
        }
    }

    static void ShowStart()
    {
        // From the prop screen, the main screen is restored first. Otherwise the garage would stay
        // open under the start dialog.
        if (MainUIController.ScreenIndex == MainUIController.PropScreen)
        {
            GotoMainScreen();
        }
        // Clicking again while the start dialog is open does nothing.
        if (MainUIController.ScreenIndex == MainUIController.StartScreen)
        {
            return;
        }
        MainScreen mainScreen = GetMainScreen();
        MainUIController.SetCurrentScreen(MainUIController.StartScreen);
        mainScreen.bottom.SetActive(false);
        GameObject car = mainScreen.carSelection.GetCurrentCar();
        if (car != null)
        {
            // The selected car model is hidden behind the start dialog. HideStart relies on
            // mainScreen.Show to bring the main screen back.
            car.SetActiveRecursively(false);
        }
        GetStartDialog().Show();
    }

    static void HideStart()
    {
        MainScreen mainScreen = GetMainScreen();
        GetStartDialog().Hide();
        MainUIController.SetCurrentScreen(MainUIController.MainScreen);
        mainScreen.bottom.SetActive(true);
        mainScreen.Show();
    }

    static bool SelectLevel(LevelSelection level)
    {
        // Locked levels are ignored and the click counts as not done.
        if (!level.isUnlocked())
        {
            return false;
        }
        GetStartDialog().Select(level);
        return true;
    }

    static void ShowLevelTask()
    {
        StartDialog startDialog = GetStartDialog();
        // The same button opens and closes the selected level's task panel.
        if (startDialog.levelTask.gameObject.active)
        {
            startDialog.levelTask.Hide();
        }
        else
        {
            startDialog.levelTask.Show(startDialog.GetSelectedLevel());
        }
    }

    static bool BeginGame()
    {
        int levelNo = GetStartDialog().GetSelectedLevel();
        // The level is stored and its first entry recorded before the scene loads. Its scene index
        // is getUnitySceneIndex() + 1, which GameRestart uses too.
        GlobalManager.setLevelNo(levelNo);
        LevelData.RecordFirstEnterLevel(levelNo);
        MainUIController.SetCurrentScreen(MainUIController.GameScreen);
        Application.LoadLevel(GlobalManager.getUnitySceneIndex() + 1);
        return true;
    }

    static void Pause(bool pause)
    {
        GameScreen gameScreen = (GameScreen)Object.FindObjectOfType(typeof(GameScreen));
        gameScreen.pause.SetActiveRecursively(pause);
        // A time scale of 0 stops time-based play while the pause panel is shown. Resume sets it
        // back to 1.
        Time.timeScale = pause ? 0 : 1;
    }

    /// <summary>Back to the main menu, which opens on the given screen.</summary>
    static void LeaveMatch(int screen)
    {
        // Time is set back to normal before the menu scene loads. The screen index chooses which
        // menu screen opens.
        Time.timeScale = 1;
        MainUIController.SetCurrentScreen(screen);
        Application.LoadLevel(0);
    }

    static void OpenPurchaseDialog(ButtonClickMsg.ButtonType action, int type, string title, int price, bool coin)
    {
        DoodleScreen doodleScreen = GetDoodleScreen();
        // Only one purchase can be pending; opening the dialog again replaces it.
        sPending = action;
        sPendingType = type;
        doodleScreen.purchaseTitle.text = title;
        doodleScreen.purchasePrice.text = price.ToString();
        doodleScreen.purchaseCurrency.spriteName = coin ? UIUtils.Purchase_Coin : UIUtils.Purchase_Gem;
        doodleScreen.purchaseDialog.SetActive(true);
    }

    static bool PurchaseDialogOk()
    {
        GetDoodleScreen().purchaseDialog.SetActive(false);
        // The action is copied and sPending cleared first, so a second Ok on the same dialog buys
        // nothing. sPendingType is read after this, because only sPending is cleared.
        ButtonClickMsg.ButtonType action = sPending;
        sPending = ButtonClickMsg.ButtonType.None;
        switch (action)
        {
            case ButtonClickMsg.ButtonType.Car_CoinPurchase:
                return BuyCar(sPendingType, true);
            case ButtonClickMsg.ButtonType.Car_PearlPurchase:
                return BuyCar(sPendingType, false);
            case ButtonClickMsg.ButtonType.Prop_CoinPurchase:
                return BuyProp(sPendingType, true);
            case ButtonClickMsg.ButtonType.Prop_PearlPurchase:
                return BuyProp(sPendingType, false);
            case ButtonClickMsg.ButtonType.CarSpeedPurchase:
            case ButtonClickMsg.ButtonType.CarLifePurchase:
            case ButtonClickMsg.ButtonType.CarAttackPurchase:
                return Upgrade(action, sPendingType);
        }
        return false;
    }

    /// <summary>Coins buy a car from its unlock level on, gems at any level.</summary>
    static bool ShowCarDialog(bool coin)
    {
        int carType = GetCarSelection().getCurrentCarType();
        // For example, an owned car opens no dialog, and a locked car with coin still opens the
        // gem dialog when it asks to. The click then counts as not done.
        if (CarInfos.ownCar(carType) || (coin && !CarInfos.isCarUnlock(carType, GlobalManager.getPlayerLevel())))
        {
            return false;
        }
        int price = coin ? CarInfos.getCarUnlockCoinNum(carType) : CarInfos.getCarUnlockGemNum(carType);
        OpenPurchaseDialog(coin ? ButtonClickMsg.ButtonType.Car_CoinPurchase : ButtonClickMsg.ButtonType.Car_PearlPurchase, carType, Title_UnlockCar, price, coin);
        return true;
    }

    /// <summary>Pays for the car, unlocks it and makes it the player's (Msg_UnlockCar); short of money it opens the shop.</summary>
    static bool BuyCar(int carType, bool coin)
    {
        // Ownership and the unlock level are checked again at confirm time, because they may have
        // changed while the dialog was open.
        if (CarInfos.ownCar(carType))
        {
            return false;
        }
        bool paid;
        if (coin)
        {
            if (!CarInfos.isCarUnlock(carType, GlobalManager.getPlayerLevel()))
            {
                return false;
            }
            paid = PersistenceHelper.costCoin(CarInfos.getCarUnlockCoinNum(carType));
        }
        else
        {
            paid = PersistenceHelper.costGem(CarInfos.getCarUnlockGemNum(carType));
        }
        if (!paid)
        {
            // When the player is short of money, the shop opens on the tab of the missing
            // currency: gems for a gem price, coins for a coin price.
            OpenShop(!coin);
            return false;
        }
        // The car is saved only after payment succeeds, and then the new balance and the unlock
        // are announced.
        CarInfos.saveCar(carType, true);
        SendMoney(coin);
        SendMessage(Message.Msg_UnlockCar, carType);
        return true;
    }

    static bool CanUpgrade(ButtonClickMsg.ButtonType kind, int carType)
    {
        switch (kind)
        {
            case ButtonClickMsg.ButtonType.CarSpeedPurchase:
                // This compares the current step with the total. For example, step 2 of 5 may
                // still upgrade, while step 5 of 5 may not.
                return CarInfos.getCarSpeedStep(carType) < CarInfos.getCarSpeedTotalSteps(carType);
            case ButtonClickMsg.ButtonType.CarLifePurchase:
                return CarInfos.getCarLifeStep(carType) < CarInfos.getCarLifeTotalSteps(carType);
            default:
                return CarInfos.getCarAttackStep(carType) < CarInfos.getCarAttackTotalSteps(carType);
        }
    }

    static int GetUpgradeCost(ButtonClickMsg.ButtonType kind, int carType)
    {
        switch (kind)
        {
            case ButtonClickMsg.ButtonType.CarSpeedPurchase:
                return CarInfos.GetUpgradeCarSpeedCost(carType);
            case ButtonClickMsg.ButtonType.CarLifePurchase:
                return CarInfos.GetUpgradeCarLifeCost(carType);
            default:
                return CarInfos.GetUpgradeCarAttackCost(carType);
        }
    }

    /// <summary>Upgrades are for the player's car, one step at a time, with coins.</summary>
    static bool ShowUpgradeDialog(ButtonClickMsg.ButtonType kind)
    {
        // Upgrades go to the car in the player's setup, not to the one shown in the selection.
        int carType = GlobalManager.getPlayerCarSetupProperties().carType;
        if (!CanUpgrade(kind, carType))
        {
            return false;
        }
        string title = kind == ButtonClickMsg.ButtonType.CarSpeedPurchase ? Title_UpgradeSpeed
            : kind == ButtonClickMsg.ButtonType.CarLifePurchase ? Title_UpgradeLife : Title_UpgradeAttack;
        OpenPurchaseDialog(kind, carType, title, GetUpgradeCost(kind, carType), true);
        return true;
    }

    static bool Upgrade(ButtonClickMsg.ButtonType kind, int carType)
    {
        // The check runs again on confirm, because the step may have reached its total since the
        // dialog opened.
        if (!CanUpgrade(kind, carType))
        {
            return false;
        }
        // Upgrades cost only coins. If payment fails, the shop opens on the coin tab and nothing
        // changes.
        if (!PersistenceHelper.costCoin(GetUpgradeCost(kind, carType)))
        {
            OpenShop(false);
            return false;
        }
        switch (kind)
        {
            case ButtonClickMsg.ButtonType.CarSpeedPurchase:
                CarInfos.incrementCarSpeedHasFactor(carType);
                break;
            case ButtonClickMsg.ButtonType.CarLifePurchase:
                CarInfos.incrementCarLife(carType);
                break;
            default:
                CarInfos.incrementCarAttack(carType);
                break;
        }
        // The coin balance and the garage's stat display are updated after the step is applied.
        SendMoney(true);
        GetCarSelection().updateDisplayUI();
        return true;
    }

    static bool SelectCar()
    {
        int carType = GetCarSelection().getCurrentCarType();
        // A car the player does not own cannot be selected; it must first be bought through the
        // purchase dialogs.
        if (!CarInfos.ownCar(carType))
        {
            return false;
        }
        GlobalManager.getPlayerCarSetupProperties().carType = carType;
        PersistenceHelper.SaveCarType(carType);
        GetCarSelection().updateDisplayUI();
        return true;
    }

    /// <summary>The prop of the list item a button sits in, else the one the purchase dialog is for.</summary>
    static int GetPropType(GameObject sender)
    {
        // The search walks up from the sender, so a button nested anywhere inside a MainSelectCar
        // item finds that item's prop.
        for (Transform t = sender.transform; t != null; t = t.parent)
        {
            MainSelectCar prop = t.GetComponent<MainSelectCar>();
            if (prop != null)
            {
                return prop.propType;
            }
        }
        // The fallback covers buttons outside any list item, such as those in the purchase panel.
        return sPendingType;
    }

    /// <summary>An owned prop is equipped; another is tried on the car and its buy panel shown.</summary>
    static bool SelectProp(GameObject sender)
    {
        int type = sender.GetComponent<MainSelectCar>().propType;
        // For an owned prop, the click counts as done. For a prop not yet owned, it is only
        // previewed and the click counts as not done.
        if (GlobalManager.getPropState(type))
        {
            EquipProp(type);
            return true;
        }
        // The prop is tried on the displayed car, and the sender's own PropProperty panel shows
        // its buy options.
        GetCarSelection().changeProp(type);
        sender.GetComponent<PropProperty>().Show();
        return false;
    }

    static void EquipProp(int type)
    {
        // All buy panels close first, and then Msg_UpdateUnlockProp tells listeners which prop is
        // equipped.
        GetCarSelection().hideAllPropBuyExcept(null);
        SendMessage(Message.Msg_UpdateUnlockProp, type);
    }

    /// <summary>Coins buy a prop from its unlock level on, gems at any level.</summary>
    static bool ShowPropDialog(int type, bool coin)
    {
        // For example, an owned prop opens no dialog. A prop whose unlock level the player has not
        // reached opens no coin dialog but can still open the gem one.
        if (GlobalManager.getPropState(type) || (coin && GlobalManager.getPlayerLevel() < PropInfo.getPropUnlockPlayerLevel(type)))
        {
            return false;
        }
        int price = coin ? PropInfo.getPropCoinPrice(type) : PropInfo.getPropPearlPrice(type);
        OpenPurchaseDialog(coin ? ButtonClickMsg.ButtonType.Prop_CoinPurchase : ButtonClickMsg.ButtonType.Prop_PearlPurchase, type, Title_BuyProp, price, coin);
        return true;
    }

    /// <summary>Pays for the prop, unlocks it (Msg_UnlockProp) and equips it (Msg_UpdateUnlockProp).</summary>
    static bool BuyProp(int type, bool coin)
    {
        // Payment failures follow BuyCar's rule: the shop opens on the tab of the missing
        // currency.
        if (GlobalManager.getPropState(type))
        {
            return false;
        }
        bool paid;
        if (coin)
        {
            if (GlobalManager.getPlayerLevel() < PropInfo.getPropUnlockPlayerLevel(type))
            {
                return false;
            }
            paid = PersistenceHelper.costCoin(PropInfo.getPropCoinPrice(type));
        }
        else
        {
            paid = PersistenceHelper.costGem(PropInfo.getPropPearlPrice(type));
        }
        if (!paid)
        {
            OpenShop(!coin);
            return false;
        }
        // The prop is saved only after it is paid for. It is then announced as unlocked and
        // equipped right away.
        GlobalManager.savePropState(type, true);
        SendMoney(coin);
        SendMessage(Message.Msg_UnlockProp, type);
        EquipProp(type);
        return true;
    }

    static void OpenShop(bool gem)
    {
        // The shop is instantiated under the DoodleScreen's UI root on first use and reused until
        // CloseShop destroys it.
        if (sShop == null)
        {
            sShop = NGUITools.AddChild(GetDoodleScreen().ui, PrefabSources.GetUIShop());
        }
        // The screen index is not set again when the shop is already current, so PreScreenIndex
        // keeps pointing to the screen the shop was opened from.
        if (MainUIController.ScreenIndex != MainUIController.ShopScreen)
        {
            MainUIController.SetCurrentScreen(MainUIController.ShopScreen);
        }
        ShowShopTag(gem);
    }

    /// <summary>The gem packs sold through billing, or the coin packs sold for gems (PlayerCareer).</summary>
    static void ShowShopTag(bool gem)
    {
        Transform gems = sShop.transform.Find("GemList");
        Transform coins = sShop.transform.Find("CoinList");
        gems.gameObject.SetActive(gem);
        coins.gameObject.SetActive(!gem);
        for (int i = 0; i != gems.childCount; ++i)
        {
            // Gem pack i is labelled with the i-th entry of ShopPurchaseGem.
            gems.GetChild(i).GetComponent<UILabel>().text = PlayerCareer.ShopPurchaseGem[i] + " gems";
        }
        for (int i = 0; i != coins.childCount; ++i)
        {
            // Coin pack i shows the i-th coin amount and the i-th gem price, read from the same
            // two tables that ShowCoinDialog and BuyCoinWithGem use.
            coins.GetChild(i).GetComponent<UILabel>().text = PlayerCareer.ShopPurchaseCoin[i] + " coins for " + PlayerCareer.ShopPurchaseGem[i] + " gems";
        }
    }

    static void CloseShop()
    {
        // The shop is destroyed and its field set to null, so the next OpenShop builds a fresh
        // one. The screen then goes back to the one before the shop.
        sShop.SetActive(false);
        Object.Destroy(sShop);
        sShop = null;
        MainUIController.SetCurrentScreen(MainUIController.PreScreenIndex);
    }

    static void ShowCoinDialog(int index)
    {
        // The index is stored here because the confirm click comes from the dialog, not from the
        // pack.
        sCoinIndex = index;
        Transform dialog = sShop.transform.Find("CoinDialog");
        CoinPrice price = dialog.GetComponent<CoinPrice>();
        price.setPrice(PlayerCareer.ShopPurchaseGem[index]);
        price.setCoinPrice(PlayerCareer.ShopPurchaseCoin[index]);
        dialog.gameObject.SetActive(true);
    }

    static bool BuyCoinWithGem()
    {
        sShop.transform.Find("CoinDialog").gameObject.SetActive(false);
        // If the player is short of gems, the shop switches to the gem list so more can be bought.
        if (!PersistenceHelper.costGem(PlayerCareer.ShopPurchaseGem[sCoinIndex]))
        {
            ShowShopTag(true);
            return false;
        }
        // Both balances changed, so both are sent.
        GlobalManager.addCoin(PlayerCareer.ShopPurchaseCoin[sCoinIndex]);
        SendMoney(true);
        SendMoney(false);
        return true;
    }

    /// <summary>The offer's buy button or a gem pack of the shop, through billing.</summary>
    static void Bill(GameObject sender)
    {
        // A buy button whose parent holds a LimitedTimeOfferDialog belongs to the offer, which
        // handles its own purchase.
        LimitedTimeOfferDialog offer = sender.transform.parent.GetComponent<LimitedTimeOfferDialog>();
        if (offer != null)
        {
            offer.Purchase();
            return;
        }
        // A gem pack's product id comes from its position. For example, the third pack is "gem2"
        // and pays ShopPurchaseGem[2] gems.
        int index = IndexInParent(sender.transform);
        // The gems are added only when the billing callback reports that payment succeeded.
        Billing.Pay("gem" + index, delegate(bool paid)
        {
            if (paid)
            {
                GlobalManager.addGem(PlayerCareer.ShopPurchaseGem[index]);
                SendMoney(false);
            }
        });
    }

    static void OpenDailyReward(GameObject button)
    {
        MainScreen mainScreen = GetMainScreen();
        // The opening button is remembered, so CollectDailyReward can destroy it once today's
        // reward is taken.
        mainScreen.SetDailyRewardButton(button);
        GameObject dialog = NGUITools.AddChild(mainScreen.GetComponent<DoodleScreen>().ui, PrefabSources.GetUIDailyRewardDialog());
        mainScreen.SetDailyReward(dialog);
        int today = DailyReward.getDay();
        bool collected = DailyReward.isCollected();
        foreach (DailyRewardUnit unit in dialog.GetComponentsInChildren<DailyRewardUnit>())
        {
            // For example, on day 3 before collecting, days 1 and 2 are marked as got and only day
            // 3 can be collected. After collecting, day 3 also shows as got and nothing can be
            // collected.
            unit.SetCanCollect(unit.day == today && !collected);
            unit.setGot(unit.day < today || (unit.day == today && collected));
        }
        // The Collect button is shown only while today's reward is not yet taken.
        dialog.transform.Find("Collect").gameObject.SetActive(!collected);
    }

    static bool CollectDailyReward(GameObject collect)
    {
        // DailyReward.collect decides whether anything is paid. When it refuses, the dialog is
        // left unchanged.
        if (!DailyReward.collect())
        {
            return false;
        }
        int today = DailyReward.getDay();
        // The units are searched from the Collect button's parent, which is the daily reward
        // dialog.
        foreach (DailyRewardUnit unit in collect.transform.parent.GetComponentsInChildren<DailyRewardUnit>())
        {
            if (unit.day == today)
            {
                unit.SetCanCollect(false);
                unit.setGot();
            }
        }
        collect.SetActive(false);
        MainScreen mainScreen = GetMainScreen();
        // The button that opened the dialog is removed once the reward is taken. A null check
        // covers dialogs opened without one.
        GameObject button = mainScreen.GetDailyRewardButton();
        if (button != null)
        {
            Object.Destroy(button);
        }
        mainScreen.carSelection.updatePlayerInfo();
        return true;
    }

    static void OpenDailyTask()
    {
        MainScreen mainScreen = GetMainScreen();
        // The daily tasks are initialised before their types and requirements are read for the
        // units.
        DailyTask.init();
        mainScreen.dailyTask.SetActive(true);
        DailyTaskRewardUnit[] units = mainScreen.dailyTask.GetComponentsInChildren<DailyTaskRewardUnit>();
        for (int i = 0; i != units.Length; ++i)
        {
            int type = DailyTask.getTaskType(i);
            // The shared builder is emptied before each unit fills it, so the text of one task
            // never carries over into the next.
            sBuilder.Remove(0, sBuilder.Length);
            units[i].initData(sBuilder, type, DailyTask.getTaskRequirement(i), PersistenceHelper.getTaskValue(type));
        }
    }

    static void OpenLimitedTimeOffer(LimitedTimeOfferDialog offer)
    {
        MainScreen mainScreen = GetMainScreen();
        // Only one offer dialog is created at a time; further clicks while it shows do nothing.
        if (!mainScreen.IsLimitedTimeOfferShowing())
        {
            mainScreen.SetLimitedTimeOffer(offer.CreateDialog());
        }
    }

    static void ShowMoreGameHint()
    {
        // The hint is built under the UI root the first time and only shown again after that.
        if (sMoreGameHint == null)
        {
            sMoreGameHint = NGUITools.AddChild(GetDoodleScreen().ui, PrefabSources.GetUIMoreGameHint());
        }
        sMoreGameHint.SetActive(true);
        // The flag is saved as false whenever the hint is shown.
        PersistenceHelper.SetFirstModeGame(false);
    }
}
