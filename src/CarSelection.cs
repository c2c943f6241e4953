/*
 * Drives the garage car browser. It keeps one lazily created instance per display slot and shows
 * the car at MainUIController.Start_CarIndex, armed with the prop from Start_PropIndex. It also
 * switches the select, unlock and lock panels and fills the speed, life and attack bars. Awake
 * copies the saved car and prop into those static indices and into the player setup, and Start
 * loads the first car. Next and Previous move the index and toggle the arrow buttons. Every load
 * goes through change, which starts StartCoroutineChange and ignores requests while LoadingCar is
 * set. Both indices are zero-based, while CarInfos display order and prop types are 1-based.
 */
using TelraLia;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarSelection : MonoBehaviour
{
    public GameObject carSelect;

    public GameObject carLock;

    public GameObject carUnlock;

    public CarUnlockInfo carUnlockInfo;


    //道具属性
    public PropProperty[] allPropProperties;
    //汽车属性
    public PropertyDisplay[] carSpeed;
    public PropertyDisplay[] carLife;
    public PropertyDisplay[] carAttack;

    //选择汽车按钮
    public GameObject nextButton;
    public GameObject preButton;

    /// <summary>
    /// Indexed by zero-based display order. A slot stays null until its car is first shown, and the
    /// array length bounds Next and Previous.
    /// </summary>
    private GameObject[] allCarsInstance;

    //当前汽车
    private GameObject mCurrentCar;
    /// <summary>
    /// Every PlayerInfo in the array receives the same level and XP.
    /// </summary>
    public PlayerInfo[] playerInfos;

    private Cubemap commonCubemap;
    private void LoadCarPersistence()
    {
        int carType = PersistenceHelper.GetCarType();
        // Display order starts at 1 while Start_CarIndex starts at 0, hence the -1. The prop index
        // is offset from the prop type by 1 in the same way.
        MainUIController.Start_CarIndex = CarInfos.TransformCarTypeToDisplayOrder(carType) - 1;
        MainUIController.Start_PropIndex = PersistenceHelper.GetPropType() - 1;

        GlobalManager.getPlayerCarSetupProperties().carType = carType;
        GlobalManager.getPlayerCarSetupProperties().decorationType = MainUIController.Start_PropIndex + 1;
    }

    void Awake()
    {
        // Small-screen devices get a lower global shader LOD cap, so subshaders above it are
        // skipped.
        if(GlobalManager.isSmallScreenDevice())
        {
            Shader.globalMaximumLOD = 201;
        }
        else
        {
            Shader.globalMaximumLOD = 211;
        }
        
        // The saved car and prop are loaded in Awake, so the indices are set before this object's
        // Start loads a car.
        LoadCarPersistence();
    }

    //获取当前车
    public GameObject GetCurrentCar()
    {
        // Null until the first load coroutine finishes.
        return mCurrentCar;
    }

    void Start()
    {
        // Twelve slots, which fixes the browsable range at indices 0 to 11.
        allCarsInstance = new GameObject[CarInfos.CarKindNumber];

        // Only starts the coroutine. mCurrentCar is assigned in a later frame, so nothing below
        // may use it.
        change();

        updateAfterSelection();

        updatePlayerInfo();

        // Created last and removed in OnDestroy. The null check there covers destruction before
        // Start.
        mUpdateUnlockCarHandler = new UpdateUnlockCarHandler(this);
    }

    public void updatePlayerInfo()
    {
        int level = GlobalManager.getPlayerLevel();
        int xp = GlobalManager.GetPlayerEXP();

        foreach (PlayerInfo info in playerInfos)
        {
            info.setLevel(level);
            info.setXP(xp);
        }
    }

    /// <summary>
    /// Calls ShowOut on every prop panel except the one passed in.
    /// </summary>
    public void hideAllPropBuyExcept(PropProperty exceptionProp)
    {
        foreach (PropProperty cProp in allPropProperties)
        {
            if (cProp != exceptionProp)
            {
                cProp.ShowOut();
            }
        }
    }

    public void EnableCurrentCar()
    {
        // Re-shows the current car and repeats the setup that the load coroutine skips while
        // ScreenIndex is StartScreen. It requires mCurrentCar to be set.
        mCurrentCar.SetActiveRecursively(true);

        CarEffect effect = mCurrentCar.GetComponent<CarEffect>();
        effect.CloseEffect();
        effect.setShadowState(!GlobalManager.isSmallScreenDevice());
        MonoUtils.SetRendererCubemap(mCurrentCar);

        mCurrentCar.GetComponent<Weapons>().resetWeapon();

        changeProp();
    }

    //更新在调出选择界面后
    public void updateAfterSelection()
    {
        // Hides the select button, then sets the upgrade buttons for the player's chosen car.
        carSelect.SetActiveRecursively(false);

        updateCarSelectBtn(GlobalManager.getPlayerCarSetupProperties().carType);
    }

    private void CheckSelectButton()
    {
        // Shows each arrow unless the index is at its end.
        if (allCarsInstance != null)
        {
            nextButton.SetActiveRecursively(MainUIController.Start_CarIndex != allCarsInstance.Length - 1);
            preButton.SetActiveRecursively(MainUIController.Start_CarIndex != 0);
        }
    }

    //某一种车被选择后
    public bool setCarToSelected()
    {
        // Moves the browser to the player's chosen car and prop. It returns true when a different
        // car has to be loaded through change, and false when the shown car is the chosen one and
        // is only rearmed.
        int carType = GlobalManager.getPlayerCarSetupProperties().carType;

        MainUIController.Start_CarIndex = CarInfos.TransformCarTypeToDisplayOrder(carType) - 1;
        MainUIController.Start_PropIndex = GlobalManager.getPlayerCarSetupProperties().decorationType - 1;

        GameObject car = allCarsInstance[MainUIController.Start_CarIndex];
        if (car != mCurrentCar)
        {
            change();
            return true;
        }
        else
        {
            changeProp();
        }

        return false;
    }

    public void changeProp()
    {
        // Start_PropIndex is zero-based, and Weapons.transfer is given the 1-based prop type.
        Weapons weapons = mCurrentCar.GetComponent<Weapons>();
        weapons.resetWeapon();
        weapons.arm(Weapons.transfer(MainUIController.Start_PropIndex + 1));

        // Shows stats for the saved decorationType rather than for Start_PropIndex.
        updateDisplayUI();
    }

    public void changeProp(int type)
    {
        // Arms the car and shows stats for the given type, so a previewed prop can differ from the
        // saved one.
        Weapons weapons = mCurrentCar.GetComponent<Weapons>();
        weapons.resetWeapon();
        weapons.arm(Weapons.transfer(type));

        updateDisplayUI(type);
    }

    public void Next()
    {
        // Blocked while loading.
        if (LoadingCar)
        {
            return;
        }
        if (MainUIController.Start_CarIndex == 0)
        {
            preButton.SetActiveRecursively(true);
        }
        MainUIController.Start_CarIndex++;
        // With 12 slots, Next from index 10 goes to 11 and hides the next arrow. The clamp below
        // keeps a further call at 11, which reloads the same car.
        if (MainUIController.Start_CarIndex == allCarsInstance.Length - 1)
        {
            nextButton.SetActiveRecursively(false);
        }
        if (MainUIController.Start_CarIndex >= allCarsInstance.Length)
        {
            MainUIController.Start_CarIndex = allCarsInstance.Length - 1;
        }
        change();
    }


    public void Previous()
    {
        if (LoadingCar)
        {
            return;
        }
        if (MainUIController.Start_CarIndex == allCarsInstance.Length - 1)
        {
            nextButton.SetActiveRecursively(true);
        }
        MainUIController.Start_CarIndex--;
        if (MainUIController.Start_CarIndex == 0)
        {
            preButton.SetActiveRecursively(false);
        }
        // Going below 0 resets the index to 0 and skips loading, while Next always calls change.
        if (MainUIController.Start_CarIndex < 0)
        {
            MainUIController.Start_CarIndex = 0;
        }
        else
        {
            change();
        }
    }

    //从MainUIController获取转换得到的类型
    public int getCurrentCarType()
    {
        // Converts the zero-based index into a car type through the 1-based display order.
        return CarInfos.TransformDisplayOrderToCarType(MainUIController.Start_CarIndex + 1);
    }

    //耗时较长
    IEnumerator StartCoroutineChange()
    {
        // The index is read once, so the slot, the type and the store agree.
        int index = MainUIController.Start_CarIndex;
        GameObject car = allCarsInstance[index];

        if (mCurrentCar != null)
        {
            mCurrentCar.SetActiveRecursively(false);
            yield return null;
        }
        bool firstCreate = false;

        // A fixed garage spot lifted by a per-type height. CarYAdjust is indexed by car type minus
        // one.
        Vector3 position = new Vector3(3.205237f, -2.5f, -1.294076f);
        int showCarType = CarInfos.TransformDisplayOrderToCarType(index + 1);
        position.y = position.y + CarInfos.CarYAdjust[showCarType - 1];
        if (car == null)
        {
            // On first display, the prefab is created facing 140 degrees and cached in its slot.
            // Every body gets the one garage cubemap, which is loaded a single time.
            car = Instantiate(PrefabSources.GetCarPrefab(showCarType), position, Quaternion.Euler(0, 140, 0)) as GameObject;
            allCarsInstance[index] = car;
            car.GetComponent<GameCarFightData>().AICarType = showCarType;
            if (commonCubemap == null)
            {
                commonCubemap = PrefabSources.GetGarageCubemap();
            }
            (car.transform.Find("Body").gameObject.GetComponent<MeshRenderer>()).material.SetTexture("_Cube", commonCubemap);
            firstCreate = true;
        }
        else
        {

            // Reused instances are put back on the same spot and angle.
            Transform carTransform = car.transform;
            carTransform.position = position;
            carTransform.rotation = Quaternion.Euler(0, 140, 0);

        }

        SoundController soundController = car.GetComponent<SoundController>();

        if (soundController != null)
        {
            // Removed every time a car is shown, so this component never runs in the garage.
            UnityEngine.Object.Destroy(soundController);
        }

        // On the start screen the car stays inactive and unarmed. EnableCurrentCar performs that setup
        // when the car is shown.
        if (MainUIController.ScreenIndex == MainUIController.StartScreen)
        {
            car.SetActiveRecursively(false);
        }
        else
        {
            // Only reused instances, which were hidden earlier, need to be switched back on here.
            if (!firstCreate)
            {
                car.SetActiveRecursively(true);
            }
            CarEffect effect = car.GetComponent<CarEffect>();
            effect.CloseEffect();
            effect.setShadowState(!GlobalManager.isSmallScreenDevice());
            MonoUtils.SetRendererCubemap(car);
        }
        mCurrentCar = car;

        if (MainUIController.ScreenIndex != MainUIController.StartScreen)
        {
            changeProp(MainUIController.Start_PropIndex + 1);
        }
        // LoadingCar stays set for one more frame after the car is armed.
        yield return null;
        LoadingCar = false;
        if (index != MainUIController.Start_CarIndex)
        {
            change();
        }
    }

    /// <summary>
    /// Guards change, Next and Previous from overlapping loads.
    /// </summary>
    bool LoadingCar = false;
    //车辆加载
    void change()
    {
        // A request made during a load is dropped, not queued; the load ends by loading the car
        // that Start_CarIndex names by then.
        if (!LoadingCar)
        {
            LoadingCar = true;
            base.StartCoroutine(StartCoroutineChange());
        }
    }
    public void updateDisplayUI()
    {
        updateDisplayUI(GlobalManager.getPlayerCarSetupProperties().decorationType);
    }
    //就是要有这么多if else。。。汗流浃背
    public void updateDisplayUI(int propType)
    {
        // Picks one of three panels. An owned car gets the select button unless it is already the
        // chosen car. A car that is unlocked by level but not owned gets the unlock panel with its
        // price and currency. Any other car gets the lock panel with the required level and coin
        // and gem prices. The panels change only while carSelect's parent is active, but the stat
        // bars always update.
        int currentCarType = CarInfos.TransformDisplayOrderToCarType(MainUIController.Start_CarIndex + 1);
        int currentLevel = GlobalManager.getPlayerLevel();

        bool ownCar = CarInfos.ownCar(currentCarType);
        bool carUnlock = CarInfos.isCarUnlock(currentCarType, currentLevel);

        CheckSelectButton();

        if (carSelect.transform.parent.gameObject.active)
        {
            if (ownCar)
            {
                if (currentCarType == GlobalManager.getPlayerCarSetupProperties().carType)
                {
                    carSelect.SetActiveRecursively(false);
                }
                else
                {
                    carSelect.SetActiveRecursively(true);
                }

                this.carUnlock.SetActiveRecursively(false);
                carLock.SetActiveRecursively(false);
            }
            else if (carUnlock)
            {
                carSelect.SetActiveRecursively(false);
                this.carUnlock.SetActiveRecursively(true);
                carLock.SetActiveRecursively(false);

                this.carUnlockInfo.SetUnlock(CarInfos.getCarUnlockCurrencyType(currentCarType), CarInfos.GetCarUnlockCurrencyValue(currentCarType));
            }
            else
            {
                carSelect.SetActiveRecursively(false);
                this.carUnlock.SetActiveRecursively(false);
                carLock.SetActiveRecursively(true);

                this.carUnlockInfo.SetLock(CarInfos.getCarUnlockPlayerLevel(currentCarType), CarInfos.getCarUnlockCoinNum(currentCarType), CarInfos.getCarUnlockGemNum(currentCarType));
            }
        }


        updateCarProperties(currentCarType, propType);
    }

    public void updateCarSpeed(int carType, int propType)
    {
        if (carSpeed != null)
        {
            foreach (PropertyDisplay cSpeed in carSpeed)
            {
                // Speed gets no prop bonus: the third argument is always 0 and propType is ignored
                // here.
                cSpeed.SetProperty(CarInfos.getCarSpeedTotalSteps(carType), CarInfos.getCarSpeedStep(carType), 0);
            }
        }
    }

    public void updateCarLife(int carType, int propType)
    {
        if (carLife != null)
        {
            foreach (PropertyDisplay cLife in carLife)
            {
                // Life and attack add the prop's bonus display for propType.
                cLife.SetProperty(CarInfos.getCarLifeTotalSteps(carType), CarInfos.getCarLifeStep(carType), PropInfo.GetPropLifeDisplay(propType));
            }
        }
    }

    public void updateCarAttack(int carType, int propType)
    {
        if (carAttack != null)
        {
            foreach (PropertyDisplay cAttack in carAttack)
            {
                cAttack.SetProperty(CarInfos.getCarAttackTotalSteps(carType), CarInfos.getCarAttackStep(carType), PropInfo.GetPropAttackDisplay(propType));
            }
        }
    }

    public void updateCarProperties(int carType, int propType)
    {
        updateCarSpeed(carType, propType);
        updateCarLife(carType, propType);
        updateCarAttack(carType, propType);
        updateCarSelectBtn(carType);
    }

    private void updateCarSelectBtn(int carType)
    {
        // The upgrade buttons on the second display of each stat, index 1, show only for a car
        // that is both owned and currently chosen. Each array needs at least two entries.
        bool curSel = (carType == GlobalManager.getPlayerCarSetupProperties().carType);

        bool ownCar = CarInfos.ownCar(carType);

        carSpeed[1].showPurchase(curSel && ownCar);

        carLife[1].showPurchase(curSel && ownCar);

        carAttack[1].showPurchase(curSel && ownCar);
    }

    private UpdateUnlockCarHandler mUpdateUnlockCarHandler;

    void OnDestroy()
    {
        if (mUpdateUnlockCarHandler != null)
        {
            mUpdateUnlockCarHandler.remove();
        }
    }
}
