/*
 * Holds the static state and steps for two tutorials in the main UI: a first-game guide and a car
 * purchase guide. Callers assign the scene objects to the public static fields first. Each Show
 * method then moves the next highlighted control under the guide panel, re-anchors the shared
 * circle and description widgets onto it, and records the step number. Controls that were pulled
 * in go back to their saved parents when replaced. The Close and Destroy methods tear the guide
 * objects down and restore what was moved.
 */
using UnityEngine;
/// <summary>
/// 主界面的所有动画控制都写在这个文件
/// </summary>
public class GuideController
{
    public static GameObject root;
    public static GameObject firstGame;

    //初始化引导动画
    #region FirstGame

    public static GameObject firstGameStep1;
    /// <summary>第一关第一步的巡逻点</summary>
    public static GameObject firstGameStep2Parent;
    public static GameObject firstGameStep2;
    public static GameObject firstGameStep3;
    public static GameObject firstGameStartViewBack;
    /// <summary>
    /// Original parent of firstGameStartViewBack, saved so CloseGuideFirstGame can put the control
    /// back; null means it was never moved.
    /// </summary>
    private static Transform firstGameStartViewBackParent;

    /// <summary>
    /// 前往车房..引导
    /// </summary>
    public static UIPanel playButtonPanel;
    public static GameObject playButton;

    /// <summary>
    /// 购买
    /// </summary>
    public static GameObject purchaseCarStep1;
    /// <summary>
    ///新手购车引导中的 下一辆
    /// </summary>
    public static GameObject purchaseNextCarButton;
    public static GameObject purchaseCarWithCoin;
    /// <summary>
    /// Saved parents let the purchase steps return each control to where it came from when the next
    /// control takes its place.
    /// </summary>
    private static Transform purchaseCarWithCoinParent;
    public static GameObject purchaseCarWithCoinDialog;
    public static UIPanel purchaseDialogWrapper;
    public static GameObject purchaseMiddle;
    public static GameObject purchaseBack;
    public static Transform purchaseBackParent;
    public static GameObject purchaseAddSpeed;
    private static Transform purchaseAddSpeedParent;
    public static GameObject purchaseWrapper;
    /// <summary>
    /// The circle and description are children of the purchase panel. They are looked up on the
    /// first ShowPurchaseNextCar and reused by every later purchase step, so those steps need that
    /// one to have run.
    /// </summary>
    public static Transform purchaseCircle;
    public static Transform purchaseDesc;

    private static Transform firstGameCircle;
    private static Transform firstGameDesc;

    public const string Purchase_Garage = "Move to pit lane";
    public const string Purchase_ChooseCar = "Choose a car";
    public const string Purchase_BuyCar = "Buy this car";
    public const string Purchase_Upgrade = "Upgrade Car";
    public const string Purchase_ContinueGame = "Continue the game";

    /// <summary>
    /// Child names searched for under the guide roots to find the pointer widget and the text
    /// widget.
    /// </summary>
    public const string Circle = "circle";
    public const string Desc = "desc";


    /// <summary>
    /// Step numbers in display order; PurchaseStep holds the current purchase step for callers to
    /// compare against.
    /// </summary>
    public const int FirstGameStep1SartButton = 1;
    public const int FirstGameStep2SelectLevel = 2;
    public const int FirstGameStep3Play = 3;
    public const int FirstGameStep4StartBack = 4;
    public const int FirstGameStep5End = 5;

    public const int PurchaseStep1Garage = 1;
    public const int PurchaseStep2NextCar = 2;
    public const int PurchaseStep3Purchase = 3;
    public const int PurchaseStep4PurchaseDialog = 4;
    public const int PurchaseStep5SpeedAdd = 5;
    public const int PurchaseStep6SpeedAddDialog = 6;
    public const int PurchaseStep7Back = 7;
    public const int PurchaseStep8ContinuePlay = 8;
    #endregion
    //设置第一关第一步的引导动
    public static void SetFistGameStep1(GameObject step1)
    {
        firstGameStep1 = step1;
        // Parenting under firstGame and anchoring with zero offsets makes the step fill firstGame.
        // The scale is reset because reparenting keeps the world scale.
        firstGameStep1.transform.parent = firstGame.transform;
        UIWidget w = firstGameStep1.GetComponent<UIWidget>();
        w.SetAnchor(firstGame, 0, 0, 0, 0);
        firstGameStep1.transform.localScale = new Vector3(1, 1, 1);
    }


    /// <summary>
    /// Starts at the first step and is advanced by each purchase Show method.
    /// </summary>
    public static int PurchaseStep = PurchaseStep1Garage;

    /// <summary>
    /// 展示第三步
    /// </summary>
    public static void ShowFirstGameStep3()
    {
        firstGameStep3.SetActiveRecursively(true);
        firstGameCircle = firstGameStep3.transform.FindChild(Circle);
        firstGameDesc = firstGameStep3.transform.FindChild(Desc);
    }
    /// <summary>
    /// 展示购车界面的引导对话框
    /// </summary>
    public static void SetPurchaseCarStep1(GameObject step1)
    {
        purchaseCarStep1 = step1;
        purchaseCarStep1.transform.parent = firstGame.transform;
        UIWidget w = purchaseCarStep1.GetComponent<UIWidget>();
        w.SetAnchor(firstGame, 0, 0, 0, 0);
        purchaseCarStep1.transform.localScale = new Vector3(1, 1, 1);
    }
    private static void AddPointAnimation(GameObject obj)
    {
        // Loops a one-second fade from alpha 1 to 0 together with a scale from 1 to 3, so the
        // pointer pulses outward.
        TweenAlpha alpha = MonoUtils.GetComponent<TweenAlpha>(obj, true);
        TweenScale tweenScale = MonoUtils.GetComponent<TweenScale>(obj, true);
        float duration = 1;
        alpha.from = 1f;
        alpha.to = 0f;
        alpha.style = UITweener.Style.Loop;
        alpha.duration = duration;
        alpha.PlayForward();
        tweenScale.from = new Vector3(1f, 1f, 1f);
        tweenScale.to = new Vector3(3f, 3f, 3f);
        tweenScale.style = UITweener.Style.Loop;
        tweenScale.duration = duration;
        tweenScale.PlayForward();
    }
    public static void ShowFirstGameStep4()
    {
        firstGameStep3.SetActiveRecursively(true);

        // The back control moves into playButtonPanel, whose depth is raised to 6, and its old
        // parent is saved. CloseGuideFirstGame undoes this and sets the depth back to 4.
        firstGameStartViewBackParent = firstGameStartViewBack.transform.parent;
        playButtonPanel.AddWidget(firstGameStartViewBack.GetComponent<UIWidget>());
        firstGameStartViewBack.transform.parent = playButtonPanel.transform;
        firstGameCircle = firstGameStep3.transform.FindChild(Circle);
        firstGameDesc = firstGameStep3.transform.FindChild(Desc);
        firstGameDesc.gameObject.active = false;
        playButtonPanel.depth = 6;
        // The play button is taken out of that panel and moved to the panel's parent. It is then
        // deactivated and reactivated so its widget registers with the panel it now sits under.
        playButtonPanel.RemoveWidget(playButton.GetComponent<UIWidget>());
        playButton.transform.parent = playButtonPanel.transform.parent;
        playButton.SetActiveRecursively(false);
        playButton.SetActiveRecursively(true);

        UISprite s = firstGameCircle.GetComponent<UISprite>();
        firstGameCircle.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);

        // The circle is anchored around the back control with fixed offsets. Its anchor tween is
        // removed and the pulsing pointer animation is used instead.
        s.SetAnchor(firstGameStartViewBack, -25, 7, 55, -7);
        GameObject.Destroy(s.GetComponent<ExTweenAnchor>());
        AddPointAnimation(s.gameObject);
        s.spriteName = "jiaocheng_0";
    }

    /// <summary>
    /// 展示购车界面的下一辆按钮引导步骤
    /// </summary>
    public static void ShowPurchaseNextCar()
    {
        // This step also discards the step-1 dialog before pulling the next-car button into the
        // guide panel.
        PurchaseStep = PurchaseStep2NextCar;
        DestroyPurchaseStep1();
        UIPanel panel = purchaseWrapper.GetComponent<UIPanel>();
        purchaseNextCarButton.transform.parent = purchaseWrapper.transform;
        purchaseNextCarButton.transform.localScale = new Vector3(1, 1, 1);
        purchaseWrapper.GetComponent<UIPanel>().AddWidget(purchaseNextCarButton.GetComponent<UIWidget>());
        panel.Update();
        // Only the first call finds the circle and the description; later steps reuse them.
        // CloseGuideFirstGame clears the cached circle.
        if (purchaseCircle == null)
        {
            purchaseCircle = panel.transform.FindChild(Circle);
            purchaseDesc = panel.transform.FindChild(Desc);
            purchaseDesc.GetComponent<UILabel>().text = Purchase_ChooseCar;
        }
        UIWidget cw = purchaseCircle.GetComponent<UIWidget>();
        cw.SetAnchor(purchaseNextCarButton,
            -10, 34, -78, -34
        );
        ExTweenAnchor tweenAnchor = purchaseCircle.GetComponent<ExTweenAnchor>();
        if (tweenAnchor == null)
        {
            tweenAnchor = purchaseCircle.gameObject.AddComponent<ExTweenAnchor>();
        }
        // The anchor tween loops the circle's right edge from -78 to -58 and its left edge from
        // -10 to 10. The circle therefore slides 20 units sideways beside the button.
        tweenAnchor.Set(-78, -58, -10, 10, 34, 34, -34, -34);
        tweenAnchor.SetDuration(0.8f);
        tweenAnchor.startimmediately = true;
        tweenAnchor.loop = true;
        tweenAnchor.Begin();
        UIWidget w = purchaseDesc.GetComponent<UIWidget>();

        w.SetAnchor(
            purchaseNextCarButton,
            -300, 0, 0, 0);
    }

    public static void ShowPurchaseCarWithCoin()
    {
        purchaseCircle.localRotation = Quaternion.Euler(0f, 0f, -90f);
        PurchaseStep = PurchaseStep3Purchase;
        purchaseDesc.GetComponent<UILabel>().text = Purchase_BuyCar;
        // The buy control's parent is saved before ShowPurchase moves it, so the dialog step can
        // hand the control back.
        purchaseCarWithCoinParent = purchaseCarWithCoin.transform.parent;
        ShowPurchase(purchaseCarWithCoin, purchaseNextCarButton, purchaseMiddle.transform);
        purchaseCircle.localPosition = new Vector3(-86, -59, 0);
        UIWidget cw = purchaseCircle.GetComponent<UIWidget>();
        cw.SetAnchor(purchaseCarWithCoin,
            -10, 34, -78, -34
        );
        ExTweenAnchor tweenAnchor = purchaseCircle.GetComponent<ExTweenAnchor>();
        if (tweenAnchor == null)
        {
            tweenAnchor = purchaseCircle.gameObject.AddComponent<ExTweenAnchor>();
        }
        // Here right and left stay fixed while bottom goes from 84 to 54 and top from 16 to -14,
        // so the circle bobs 30 units vertically.
        tweenAnchor.Set(-34, -34, 34, 34, 84, 54, 16, -14);
        tweenAnchor.SetDuration(1f);
        tweenAnchor.startimmediately = true;
        tweenAnchor.loop = true;
        tweenAnchor.Begin();
        UIWidget w = purchaseDesc.GetComponent<UIWidget>();

        w.SetAnchor(purchaseCarWithCoin,
            -46, 80, 46, 112);
    }
    public static void ShowPurchaseCarWithCoinDialog()
    {
        purchaseCircle.localRotation = Quaternion.Euler(0f, 0f, 90f);
        purchaseDesc.gameObject.active = false;
        PurchaseStep = PurchaseStep4PurchaseDialog;
        // The dialog takes the buy control's place in the guide panel, and the buy control returns
        // to its saved parent. The sliding tween stops and the circle pulses instead.
        ShowPurchase(purchaseCarWithCoinDialog, purchaseCarWithCoin, purchaseCarWithCoinParent);
        ExTweenAnchor tweenAnchor = purchaseCircle.GetComponent<ExTweenAnchor>();
        tweenAnchor.enabled = false;
        UISprite cw = purchaseCircle.GetComponent<UISprite>();
        cw.spriteName = "jiaocheng_0";
        AddPointAnimation(cw.gameObject);
        cw.SetAnchor(purchaseCarWithCoinDialog,
            134, 90, -134, -78);

    }
    public static void ShowPurchaseAddSpeed()
    {
        purchaseDesc.gameObject.active = true;
        purchaseDesc.GetComponent<UILabel>().text = Purchase_Upgrade;
        PurchaseStep = PurchaseStep5SpeedAdd;
        purchaseAddSpeedParent = purchaseAddSpeed.transform.parent;
        // The buy dialog leaves the guide panel for purchaseMiddle and the speed upgrade control
        // is pulled in, with its parent saved for the next step.
        ShowPurchase(purchaseAddSpeed, purchaseCarWithCoinDialog, purchaseMiddle.transform);
        ExTweenAnchor tweenAnchor = purchaseCircle.GetComponent<ExTweenAnchor>();
        tweenAnchor.enabled = true;
        UISprite cw = purchaseCircle.GetComponent<UISprite>();
        cw.SetAnchor(purchaseAddSpeed,
            -15, 0, 15, 32
        );
        cw.spriteName = "sanjiao";
        // The pulse tweens from the previous step are turned off, and color and scale are reset so
        // the arrow does not stay faded or enlarged where the loop stopped.
        purchaseCircle.GetComponent<TweenAlpha>().enabled = false;
        purchaseCircle.GetComponent<TweenScale>().enabled = false;
        cw.color = Color.white;
        cw.transform.localScale = new Vector3(1, 1, 1);
        tweenAnchor.Set(15, 15, -15, -15, -80, -60, -48, -28);
        tweenAnchor.SetDuration(0.8f);
        tweenAnchor.startimmediately = true;
        tweenAnchor.loop = true;
        tweenAnchor.Begin();
        UIWidget w = purchaseDesc.GetComponent<UIWidget>();

        w.SetAnchor(purchaseAddSpeed,
            -189, -132, 11, -92);
    }
    public static void ShowPurchaseCarSpeedWithCoinDialog()
    {
        purchaseDesc.gameObject.active = false;
        PurchaseStep = PurchaseStep6SpeedAddDialog;
        // Same as the buy dialog step, except that the upgrade control returns to its own saved
        // parent.
        ShowPurchase(purchaseCarWithCoinDialog, purchaseAddSpeed, purchaseAddSpeedParent);
        ExTweenAnchor tweenAnchor = purchaseCircle.GetComponent<ExTweenAnchor>();
        tweenAnchor.enabled = false;
        UISprite cw = purchaseCircle.GetComponent<UISprite>();
        cw.spriteName = "jiaocheng_0";
        AddPointAnimation(cw.gameObject);
        cw.SetAnchor(purchaseCarWithCoinDialog,
            134, 90, -134, -78);
    }
    public static void ShowPurchaseBack()
    {
        purchaseCircle.localRotation = Quaternion.Euler(0f, 0f, -180f);
        PurchaseStep = PurchaseStep7Back;
        purchaseBackParent = purchaseBack.transform.parent;
        // After ShowPurchase removes the dialog from the guide panel's widgets, the dialog is
        // registered with purchaseDialogWrapper.
        ShowPurchase(purchaseBack, purchaseCarWithCoinDialog, purchaseDialogWrapper.transform);
        purchaseDialogWrapper.AddWidget(purchaseCarWithCoinDialog.GetComponent<UIWidget>());
        ExTweenAnchor tweenAnchor = purchaseCircle.GetComponent<ExTweenAnchor>();
        tweenAnchor.enabled = false;
        UISprite cw = purchaseCircle.GetComponent<UISprite>();
        AddPointAnimation(cw.gameObject);
        cw.SetAnchor(purchaseBack,
            -2, 34, 32, -34
        );
    }
    /// <summary>
    /// Swaps which control the guide panel highlights. hide goes back under hideParent and is
    /// removed from the panel's widget list, while show joins both. Toggling each one's active
    /// state lets its widgets pick up their new panel. The circle is placed at show's position, and
    /// the caller then re-anchors it.
    /// </summary>
    private static void ShowPurchase(GameObject show, GameObject hide, Transform hideParent)
    {
        hide.transform.parent = hideParent;
        show.transform.parent = purchaseWrapper.transform;
        UIPanel p = purchaseWrapper.GetComponent<UIPanel>();
        UIWidget w = hide.GetComponent<UIWidget>();
        p.RemoveWidget(w);
        p.AddWidget(show.GetComponent<UIWidget>());
        p.Refresh();
        // A hide control that is already inactive is left inactive.
        if (hide.active)
        {
            hide.SetActiveRecursively(false);
            hide.SetActiveRecursively(true);
        }
        show.SetActiveRecursively(false);
        show.SetActiveRecursively(true);
        purchaseCircle.position = show.transform.position;
    }
    public static void DestroyPurchaseStep1()
    {
        if (purchaseCarStep1 != null)
        {
            GameObject.Destroy(purchaseCarStep1);
        }
        purchaseCarStep1 = null;
    }
    public static void DestroyGuidePurchase()
    {
        //可能不太安全，利用UIPanel的destroy前关掉自己的功能，然后再关掉子widget会导致一些问题，
        //所以在destroy前把自己的widget移除掉，自己里面就什么都没有了，而且自己要销毁了，也不会gg
        purchaseWrapper.GetComponent<UIPanel>().RemoveWidget(purchaseCarWithCoin.GetComponent<UIWidget>());
        // The buy control goes back under purchaseMiddle first, so destroying the wrapper
        // immediately does not destroy it as a child.
        purchaseCarWithCoin.transform.parent = purchaseMiddle.transform;
        GameObject.DestroyImmediate(purchaseWrapper);
    }
    /// <summary>
    /// 删除第一关第一步的新手功能
    /// </summary>
    public static void DestroyStep1()
    {
        GameObject.DestroyImmediate(firstGameStep1);
    }

    public static void CloseGuideFirstGame()
    {
        // Each step object is destroyed and its field cleared only if it is still present, so this
        // can run after some steps were already removed.
        if (firstGameStep1 != null)
        {
            GameObject.DestroyImmediate(firstGameStep1);
            firstGameStep1 = null;
        }
        if (firstGameStep2 != null)
        {
            firstGameStep2Parent = null;
            GameObject.DestroyImmediate(firstGameStep2);
            firstGameStep2 = null;
        }
        if (firstGameStep3 != null)
        {
            GameObject.DestroyImmediate(firstGameStep3);
            firstGameStep3 = null;
        }
        if (firstGameStartViewBackParent != null)
        {
            firstGameStartViewBack.transform.parent = firstGameStartViewBackParent;
        }
        // The back control is dropped from playButtonPanel and hidden, and the panel returns to
        // depth 4. Clearing purchaseCircle makes the next ShowPurchaseNextCar look it up again.
        playButtonPanel.RemoveWidget(firstGameStartViewBack.GetComponent<UIWidget>());
        firstGameStartViewBack.SetActiveRecursively(false);
        playButtonPanel.depth = 4;
        purchaseCircle = null;
        firstGameStartViewBackParent = null;

    }
    public static void CloseGuidePurchaseCar()
    {
        // This close deactivates before a deferred Destroy. It restores the back control only if
        // ShowPurchaseBack saved its parent.
        if (purchaseCarStep1 != null)
        {
            purchaseCarStep1.SetActiveRecursively(false);
            GameObject.Destroy(purchaseCarStep1);
            purchaseCarStep1 = null;
        }
        if (purchaseBackParent != null)
        {
            purchaseBack.transform.parent = purchaseBackParent;
        }
        if (purchaseWrapper != null)
        {
            purchaseWrapper.SetActiveRecursively(false);
            GameObject.Destroy(purchaseWrapper);
            purchaseWrapper = null;
        }
    }
}
