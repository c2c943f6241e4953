/*
 * Runs the main screen's two tutorials as step machines. Awake copies this scene's guide targets
 * into GuideController's static fields and records this instance, so the static Next, called on
 * each button click with its type and whether it succeeded, can reach it. Start resumes or
 * restarts the first-game guide, and begins the purchase guide only when the first-game guide is
 * off. The first-game step is kept through GlobalManager, while the purchase step lives in
 * GuideController.PurchaseStep and mPurchase marks it as running.
 */
using UnityEngine;

/// <summary>
/// Joins GuideController to the main screen: it hands over the objects the guides point at, starts
/// the first-game guide (start, choose a level, play, back from the levels) on a first start and
/// then the purchase-car guide (garage, next car, buy it, upgrade speed, back), and moves them on
/// as their buttons are clicked. GlobalManager's guide flags say which is due.
/// </summary>
public class MainGuide : MonoBehaviour
{
    public GameObject firstGame;
    public GameObject firstGameStep2;
    public GameObject firstGameStep3;
    public GameObject firstGameStartViewBack;
    public UIPanel playButtonPanel;
    public GameObject playButton;
    public GameObject purchaseNextCarButton;
    public GameObject purchaseCarWithCoin;
    public GameObject purchaseCarWithCoinDialog;
    public UIPanel purchaseDialogWrapper;
    public GameObject purchaseMiddle;
    public GameObject purchaseBack;
    public GameObject purchaseAddSpeed;
    public GameObject purchaseWrapper;

    /// <summary>
    /// Unity's overloaded null test makes a destroyed instance read as null, so Next then does
    /// nothing.
    /// </summary>
    private static MainGuide sInstance;
    /// <summary>
    /// True from BeginPurchase until the purchase guide's final Back click; Next routes clicks to
    /// NextPurchase only while it is set.
    /// </summary>
    private bool mPurchase;

    void Awake()
    {
        sInstance = this;
        // Awake runs before Start and before any click, so these statics are in place before any
        // GuideController step method is called.
        GuideController.root = gameObject;
        GuideController.firstGame = firstGame;
        GuideController.firstGameStep2 = firstGameStep2;
        GuideController.firstGameStep3 = firstGameStep3;
        GuideController.firstGameStartViewBack = firstGameStartViewBack;
        GuideController.playButtonPanel = playButtonPanel;
        GuideController.playButton = playButton;
        GuideController.purchaseNextCarButton = purchaseNextCarButton;
        GuideController.purchaseCarWithCoin = purchaseCarWithCoin;
        GuideController.purchaseCarWithCoinDialog = purchaseCarWithCoinDialog;
        GuideController.purchaseDialogWrapper = purchaseDialogWrapper;
        GuideController.purchaseMiddle = purchaseMiddle;
        GuideController.purchaseBack = purchaseBack;
        GuideController.purchaseAddSpeed = purchaseAddSpeed;
        GuideController.purchaseWrapper = purchaseWrapper;
    }

    void Start()
    {
        if (GlobalManager.GetGuideFirstGameState())
        {
            // Step 4 is saved once a match is begun from the guide, so coming back to this screen
            // resumes at the back step instead of restarting.
            if (GlobalManager.GetGuideFirstGameStep() == GuideController.FirstGameStep4StartBack)
            {
                firstGameStartViewBack.SetActiveRecursively(true);
                GuideController.ShowFirstGameStep4();
            }
            else
            {
                // Any other saved step restarts the guide at the start button, so a guide left
                // midway begins again.
                GlobalManager.SetGuideFirstGameStep(GuideController.FirstGameStep1SartButton);
                GuideController.SetFistGameStep1(NGUITools.AddChild(firstGame, PrefabSources.GetUIGuideFirstGame1Prefab()));
            }
        }
        else if (GlobalManager.GetGuidePurchaseCarState())
        {
            // Otherwise the purchase guide waits until the first-game guide ends in NextFirstGame.
            BeginPurchase();
        }
    }

    void BeginPurchase()
    {
        mPurchase = true;
        // PurchaseStep must be step 1 before any click arrives, since NextPurchase switches on it.
        GuideController.PurchaseStep = GuideController.PurchaseStep1Garage;
        purchaseWrapper.SetActiveRecursively(true);
        GameObject step1 = NGUITools.AddChild(firstGame, PrefabSources.GetUIGuidePurchaseCarPrefab());
        GuideController.SetPurchaseCarStep1(step1);
        step1.transform.FindChild(GuideController.Desc).GetComponent<UILabel>().text = GuideController.Purchase_Garage;
    }

    /// <summary>Moves the running guide on after a click of type; done tells whether it did its job.</summary>
    public static void Next(ButtonClickMsg.ButtonType type, bool done)
    {
        // Clicks that come before any MainGuide has woken, or after it is destroyed, are ignored.
        if (sInstance == null)
        {
            return;
        }
        // The first-game guide takes precedence: while its flag is on, no click reaches the
        // purchase guide.
        if (GlobalManager.GetGuideFirstGameState())
        {
            sInstance.NextFirstGame(type, done);
        }
        else if (sInstance.mPurchase)
        {
            sInstance.NextPurchase(type, done);
        }
    }

    void NextFirstGame(ButtonClickMsg.ButtonType type, bool done)
    {
        int step = GlobalManager.GetGuideFirstGameStep();
        // Each branch needs both the saved step and the matching click type; any other click
        // leaves the step unchanged. Steps 1 and 4 advance on the click alone, while steps 2 and 3
        // also need done.
        if (step == GuideController.FirstGameStep1SartButton && type == ButtonClickMsg.ButtonType.StartDialog)
        {
            GuideController.DestroyStep1();
            GlobalManager.SetGuideFirstGameStep(GuideController.FirstGameStep2SelectLevel);
            firstGameStep2.SetActiveRecursively(true);
        }
        else if (step == GuideController.FirstGameStep2SelectLevel && type == ButtonClickMsg.ButtonType.SelectLevel && done)
        {
            firstGameStep2.SetActiveRecursively(false);
            GlobalManager.SetGuideFirstGameStep(GuideController.FirstGameStep3Play);
            GuideController.ShowFirstGameStep3();
        }
        else if (step == GuideController.FirstGameStep3Play && type == ButtonClickMsg.ButtonType.GameBegin && done)
        {
            // Only the saved step changes here; Start shows step 4 when this screen starts again
            // at that step.
            GlobalManager.SetGuideFirstGameStep(GuideController.FirstGameStep4StartBack);
        }
        else if (step == GuideController.FirstGameStep4StartBack && type == ButtonClickMsg.ButtonType.HideStart)
        {
            GuideController.CloseGuideFirstGame();
            // The first-game flag is cleared through both GlobalManager and PersistenceHelper.
            GlobalManager.SaveGuideFirstGameState(false);
            PersistenceHelper.SaveGuideFirstGameState(false);
            GlobalManager.SetGuideFirstGameStep(GuideController.FirstGameStep5End);
            // The purchase guide follows straight on if its flag is still on.
            if (GlobalManager.GetGuidePurchaseCarState())
            {
                BeginPurchase();
            }
        }
    }

    void NextPurchase(ButtonClickMsg.ButtonType type, bool done)
    {
        // Apart from the Back case, this method never changes PurchaseStep; each case only calls
        // the GuideController step that matches its click.
        switch (GuideController.PurchaseStep)
        {
            case GuideController.PurchaseStep1Garage:
                if (type == ButtonClickMsg.ButtonType.GotoPropScreen)
                {
                    GuideController.ShowPurchaseNextCar();
                }
                break;
            case GuideController.PurchaseStep2NextCar:
                if (type == ButtonClickMsg.ButtonType.MainNextCar)
                {
                    GuideController.ShowPurchaseCarWithCoin();
                }
                break;
            case GuideController.PurchaseStep3Purchase:
                // Steps 3 to 6 also need done, so a purchase click that did not do its job keeps
                // the guide on the same step.
                if (type == ButtonClickMsg.ButtonType.ShowPurchaseCarWithCoinDialog && done)
                {
                    GuideController.ShowPurchaseCarWithCoinDialog();
                }
                break;
            case GuideController.PurchaseStep4PurchaseDialog:
                // PurchaseDialogOk serves both step 4 and step 6; the current PurchaseStep decides
                // which one follows.
                if (type == ButtonClickMsg.ButtonType.PurchaseDialogOk && done)
                {
                    GuideController.ShowPurchaseAddSpeed();
                }
                break;
            case GuideController.PurchaseStep5SpeedAdd:
                if (type == ButtonClickMsg.ButtonType.CarSpeedPurchase && done)
                {
                    GuideController.ShowPurchaseCarSpeedWithCoinDialog();
                }
                break;
            case GuideController.PurchaseStep6SpeedAddDialog:
                if (type == ButtonClickMsg.ButtonType.PurchaseDialogOk && done)
                {
                    GuideController.ShowPurchaseBack();
                }
                break;
            case GuideController.PurchaseStep7Back:
                if (type == ButtonClickMsg.ButtonType.Back)
                {
                    GuideController.CloseGuidePurchaseCar();
                    GlobalManager.SaveGuidePurchaseCarState(false);
                    // With step 8 set and mPurchase false, later clicks reach neither guide.
                    GuideController.PurchaseStep = GuideController.PurchaseStep8ContinuePlay;
                    mPurchase = false;
                }
                break;
        }
    }
}
