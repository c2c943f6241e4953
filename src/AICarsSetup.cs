using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On "AICars": creates the level's computer cars from LevelDataContainer's car table (a count,
/// then per car its type, attack, speed, life and prop), as many as GlobalManager allows, with
/// driver numbers from 1. It registers them with Mode, hands race mode the arena's patrol path and
/// sets up every car's GameCarFight with all the match's cars, the player's last. In a duel each
/// computer car shows its driver's name and life. In the kill-car guide only the first computer
/// car is out until the guide ends (FinishGuideKill). The cars are made on the first call of
/// Start or getAllAICars, whichever comes first, once every Awake of the match has run.
/// </summary>
public class AICarsSetup : MonoBehaviour
{
    private const int CarDataLength = 5;
    private const int MaxCars = 6;
    private const float StartRadius = 30.0f;
    private const float RaceRowSpace = 6.0f;
    private const float RaceLaneSpace = 3.0f;
    private static readonly Vector3 BloodOffset = new Vector3(0.0f, -0.3f, 0.0f);

    private List<GameObject> mAllCars;
    private GuideKillFinishRecoverCars mGuideKillFinishRecoverCars;

    /// <summary>
    /// Car index 0 is the player's. A race starts in pairs behind the patrol path's first point,
    /// facing the second; the other modes start on a circle around the arena's middle, facing it.
    /// </summary>
    public static void GetStartPose(int index, out Vector3 position, out Quaternion rotation)
    {
        if (GlobalManager.getModeIndex() == Mode.Mode_Race)
        {
            Vector3[] path = Scene.getScenePatrol(GlobalManager.getUnitySceneIndex(), 0);
            Vector3 forward = (path[1] - path[0]).normalized;
            Vector3 right = Vector3.Cross(Vector3.up, forward);
            position = path[0] - forward * (index / 2 * RaceRowSpace) + right * ((index % 2 * 2 - 1) * RaceLaneSpace);
            rotation = Quaternion.LookRotation(forward);
        }
        else
        {
            float angle = index * Mathf.PI * 2 / MaxCars;
            position = new Vector3(Mathf.Sin(angle) * StartRadius, 0.0f, Mathf.Cos(angle) * StartRadius);
            rotation = Quaternion.LookRotation(-position);
        }
    }

    /// <summary>The car of a type for a driver, at the driver's start pose, which is its respawn pose.</summary>
    public static GameObject CreateCar(int carType, int driverNo)
    {
        Vector3 position;
        Quaternion rotation;
        GetStartPose(driverNo, out position, out rotation);
        Vector3 lift = new Vector3(0.0f, CarInfos.CarYAdjust[carType - 1], 0.0f);
        GameObject car = Instantiate(PrefabSources.GetCarPrefab(carType), position + lift, rotation) as GameObject;
        GameCarFightData data = car.GetComponent<GameCarFightData>();
        data.AICarType = carType;
        data.driverNo = driverNo;
        data.setCarOriginalPR(position, rotation);
        return car;
    }

    void Start()
    {
        CreateCars();
    }

    void OnDestroy()
    {
        if (mGuideKillFinishRecoverCars != null)
        {
            mGuideKillFinishRecoverCars.remove();
        }
    }

    /// <summary>The computer cars in driver order, then the player's car.</summary>
    public List<GameObject> getAllAICars()
    {
        CreateCars();
        return mAllCars;
    }

    public void FinishGuideKill()
    {
        foreach (GameObject car in mAllCars)
        {
            if (!car.active)
            {
                car.SetActiveRecursively(true);
            }
        }
    }

    private void CreateCars()
    {
        if (mAllCars != null)
        {
            return;
        }
        mAllCars = new List<GameObject>();
        Mode.INSTANCE.setPath(Scene.getScenePatrol(GlobalManager.getUnitySceneIndex(), 0));
        int[] carData = LevelDataContainer.getAICars(GlobalManager.getLevelNo());
        int number = GlobalManager.getMaxAICarNumber();
        bool guideKill = GlobalManager.GetGuideInGame() && GlobalManager.GetGuideKillCar();
        for (int i = 0; i != number; i++)
        {
            int k = 1 + i * CarDataLength;
            int carType = carData[k];
            GameObject car = CreateCar(carType, i + 1);
            GameCarFightData data = car.GetComponent<GameCarFightData>();
            data.setMaxRealAttack(carData[k + 1]);
            data.SetAIMaxSpeed(carData[k + 2]);
            data.setMaxRealLife(carData[k + 3]);
            data.setArmor(CarInfos.getCarArmor(carType));
            car.GetComponent<Weapons>().arm(Weapons.transfer(carData[k + 4]));
            car.AddComponent<AICarController>();
            Mode.INSTANCE.addCar(car);
            mAllCars.Add(car);
            if (GlobalManager.getModeIndex() == Mode.Mode_Death)
            {
                ShowDriver(car, i + 1);
            }
            if (guideKill && i > 0)
            {
                car.SetActiveRecursively(false);
            }
        }
        mAllCars.Add(GameObject.Find("CarCollections").GetComponent<StartGame>().selectedCar);
        foreach (GameObject car in mAllCars)
        {
            car.GetComponent<GameCarFight>().setup(mAllCars);
        }
        if (guideKill)
        {
            mGuideKillFinishRecoverCars = new GuideKillFinishRecoverCars();
            mGuideKillFinishRecoverCars.aiCarsSetup = this;
        }
    }

    /// <summary>The driver's name above the car with its life bar under it.</summary>
    private void ShowDriver(GameObject car, int driverNo)
    {
        GameObject name = Instantiate(PrefabSources.GetUIDriverName()) as GameObject;
        name.transform.parent = transform;
        UILabel label = name.GetComponent<UILabel>();
        label.text = CarInfos.getAICarDriverName(driverNo);
        name.AddComponent<DriverInfoDisplay>().SetFollowingObject(car.transform);

        GameObject blood = Instantiate(PrefabSources.GetUIDriverBlood()) as GameObject;
        blood.transform.parent = name.transform;
        blood.transform.localPosition = BloodOffset;
        DriverBloodDisplay display = blood.AddComponent<DriverBloodDisplay>();
        display.SetCar(car);
        display.SetDisplay(blood.transform.Find("Bar").GetComponent<UISprite>());
        display.SetDriverName(label);
    }
}
