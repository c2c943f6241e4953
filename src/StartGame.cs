using UnityEngine;

/// <summary>
/// On "CarCollections": creates the player's car of the saved car type and prop, with CarInfos'
/// speed, life, attack and armour for it, at the player's start pose, which is also its respawn
/// pose. Start registers it with Mode and puts the chase camera behind it. The driver's
/// controller is the one the platform reads: the touch buttons on Android, else the input axes.
/// </summary>
public class StartGame : MonoBehaviour
{
    public GameObject selectedCar;

    void Awake()
    {
        PlayerCarSetupProperties setup = GlobalManager.getPlayerCarSetupProperties();
        int carType = setup.carType;
        selectedCar = AICarsSetup.CreateCar(carType, 0);
        GameCarFightData data = selectedCar.GetComponent<GameCarFightData>();
        data.setMaxRealSpeed(CarInfos.getCarSpeed(carType));
        data.setMaxRealLife(CarInfos.getCarLife(carType));
        data.setMaxRealAttack(CarInfos.getCarAttack(carType));
        data.setArmor(CarInfos.getCarArmor(carType));
        selectedCar.GetComponent<Weapons>().arm(Weapons.transfer(setup.decorationType));

        bool touch = Application.platform == RuntimePlatform.Android;
        selectedCar.GetComponent<MobileCarController>().enabled = touch;
        selectedCar.GetComponent<AxisCarController>().enabled = !touch;
    }

    void Start()
    {
        Mode.INSTANCE.addCar(selectedCar);
        GameObject.FindWithTag("MainCamera").GetComponent<CarCameras>().target = selectedCar.transform;
    }
}
