/*
 * Holds a car's combat state: life, plus armour, attack and speed settings in a CarBasicProperties
 * object, and the saved respawn pose. Hits arrive through suffer, which divides damage by armour,
 * sends score messages and lowers life. When life reaches zero, suffer runs processCrash once,
 * updates mission counters and starts either a one-second removal (mode 3) or the reset coroutine,
 * which respawns the car after RecoveryTime. The crash flag blocks further hits and repeated
 * crashes until reset clears it. Start must run before any hit, since it fetches the weapon,
 * effect, damage and axle components those paths use.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(Drivetrain))]
public class GameCarFightData : MonoBehaviour
{
    public const string WheelFLTag = "WheelFL";
    public const string WheelFRTag = "WheelFR";
    public const string WheelRLTag = "WheelRL";
    public const string WheelRRTag = "WheelRR";
    public const string GlassF = "GlassF";
    public const string CoverF = "CoverF";
    public const string CarBody = "CarBody";
    /// <summary>
    /// Seconds a destroyed car waits before respawning. MobileCarController also uses it as how
    /// long a car must stand still before stuck-input presses are counted.
    /// </summary>
    public const float RecoveryTime = 3.0f;

    [HideInInspector]
    public CarBasicProperties mCarBasicProperties;
    [HideInInspector]
    public int AICarType;
    public int driverNo = 0;

    /// <summary>
    /// Current life. suffer clamps it at zero, and reset refills it to maxLife.
    /// </summary>
    private float mLife = 100.0f;
    private float mFullLife = 100.0f;
    
    /// <summary>
    /// Set from processCrash until reset finishes. While it is set, suffer ignores hits and
    /// setPRToOriginalPR does nothing.
    /// </summary>
    private bool crash;

    private Vector3 mOriginalPosition;
    private Quaternion mOriginalRotation;

    private GameObject thisCar;
    private CarDamage mCarDamage;
    private CarEffect mCarEffect;
    private AICarController mAICarController;
    private Axles mAxles;
    private Wheel[] allWheels;
    private Weapons mWeapons;
    private Rigidbody myRigidbody;
    private CarController mCarController;
    private Transform myTransform;
    private SeizeKingCup mSeizeKingCup;
    
    void checkCreateCarBasicProperties()
    {
        if (mCarBasicProperties == null)
        {
            mCarBasicProperties = new CarBasicProperties();
        }
    }

    /// <summary>
    /// Speed level 1 gives maxSpeed 60, and each level adds 5. maxSpeed uses the value as passed,
    /// and only the gear table index is clamped to level 1. The chosen ratio goes into gear slot 2
    /// and, negated, into slot 0; slot 1 is left as it is.
    /// </summary>
    void setMaxSpeed(int speedLevel)
    {
        checkCreateCarBasicProperties();
        mCarBasicProperties.maxGear = 3;
        mCarBasicProperties.maxSpeed = DocumentData.BaseSpeed + (speedLevel - 1) * DocumentData.DeltaSpeed;
        if (speedLevel < 1)
        {
            speedLevel = 1;
        }
        float[] gearRatios = GetComponent<Drivetrain>().gearRatios;
        float value = CarInfos.Gears[speedLevel - 1];
        gearRatios[0] = -value;
        gearRatios[2] = value;
    }

    /// <summary>
    /// Converts a speed to a level with integer division. For example, 50 gives 15/5 + 1 = 4, so
    /// maxSpeed is 50 and the gear comes from CarInfos.AIGears[3]. 37 gives level 1 and maxSpeed
    /// 35. 30 gives level 0 and maxSpeed 30, with the gear lookup clamped to index 0.
    /// </summary>
    public void SetAIMaxSpeed(int speed)
    {
        int speedLevel = (speed - DocumentData.BaseAISpeed) / DocumentData.DeltaSpeed + 1;
        checkCreateCarBasicProperties();
        mCarBasicProperties.maxGear = 3;
        mCarBasicProperties.maxSpeed = DocumentData.BaseAISpeed + (speedLevel - 1) * DocumentData.DeltaSpeed;
        if (speedLevel < 1)
        {
            speedLevel = 1;
        }
        float[] gearRatios = GetComponent<Drivetrain>().gearRatios;
        float value = CarInfos.AIGears[speedLevel - 1];
        gearRatios[0] = -value;
        gearRatios[2] = value;
    }
    
    /// <summary>
    /// Reverses the level formula in setMaxSpeed. For example, 75 gives 15/5 + 1 = 4, which
    /// produces maxSpeed 75 again.
    /// </summary>
    public void setMaxRealSpeed(int speed)
    {
        setMaxSpeed((speed - DocumentData.BaseSpeed) / DocumentData.DeltaSpeed + 1);
    }

    /// <summary>
    /// Sets current and full life to the same value, so the car starts at full health.
    /// </summary>
    public void setMaxRealLife(int value)
    {
        checkCreateCarBasicProperties();
        mCarBasicProperties.maxLife = value;
        mLife = mCarBasicProperties.maxLife;
        mFullLife = mCarBasicProperties.maxLife;
    }

    public void setMaxRealAttack(float attack)
    {
        checkCreateCarBasicProperties();
        mCarBasicProperties.maxAttack = attack;
    }

    public void setArmor(float armor)
    {
        checkCreateCarBasicProperties();
        mCarBasicProperties.armor = armor;
    }

    public bool isPlayer()
    {
        return driverNo == 0;
    }

    /// <summary>
    /// Called by the stuck-car recovery. It is ignored while crash is set, which leaves positioning
    /// to reset.
    /// </summary>
    public void setPRToOriginalPR()
    {
        if (!crash)
        {
            myTransform.position = mOriginalPosition;
            myTransform.rotation = mOriginalRotation;
        }
    }

    /// <summary>
    /// The stored position is raised by a per-type height from CarInfos.CarYAdjust, indexed by
    /// AICarType - 1, so AICarType must be at least 1 here.
    /// </summary>
    public void setCarOriginalPR(Vector3 originalPositon, Quaternion originalRotation)
    {
        mOriginalPosition = originalPositon;
        mOriginalRotation = originalRotation;

        mOriginalPosition += new Vector3(0.0f, CarInfos.CarYAdjust[AICarType - 1], 0.0f);
    }

    /// <summary>
    /// The crash flag makes this run once per life. Wheel positions are read for the explosion
    /// effect before the wheels are reset and deactivated. It sends message 1 with the victim's
    /// driver name, plus the killer's name and this car's type when known. It sends message 7 when
    /// the victim is the player's car. It then drops picked-up weapons, and mode 3 removes the car
    /// while other modes respawn it.
    /// </summary>
    private void processCrash(string attackerName)
    {
        if (!crash)
        {
            crash = true;
            
            var rearRight = mAxles.rearAxle.rightWheel;
            var rearLeft = mAxles.rearAxle.leftWheel;
            var frontRight = mAxles.frontAxle.rightWheel;
            var frontLeft = mAxles.frontAxle.leftWheel;
            mCarEffect.startCarExplosionEffect(transform.position, rearRight.transform.position, rearLeft.transform.position,
                                               frontRight.transform.position, frontLeft.transform.position);

            foreach (var wheel in allWheels)
            {
                wheel.ResetWheel();
                wheel.gameObject.active = false;
                wheel.gameObject.SetActiveRecursively(false);
            }
            if (attackerName != null)
            {
                Message message = default(Message);
                message.what = Message.Msg_UpdateSlainInfo;
                message.str1 = attackerName;
                message.value1 = AICarType;
                message.str2 = CarInfos.getAICarDriverName(driverNo);
                MessageControllCentercs.getInstance().sendMessage(message);
            }
            else
            {
                Message message = default(Message);
                message.what = Message.Msg_UpdateSlainInfo;
                message.str2 = CarInfos.getAICarDriverName(driverNo);
                MessageControllCentercs.getInstance().sendMessage(message);
            }
           
            if (isPlayer())
            {
                Message newMessage = default(Message);
                newMessage.what = Message.Msg_HideUIWeapon;
                MessageControllCentercs.getInstance().sendMessage(newMessage);
            }

            mWeapons.RemoveAllPickUpWeapons();
            if (GlobalManager.getModeIndex() == Mode.Mode_Death)
            {
                StartCoroutine(DelayDeath());
            }
            else
            {
                StartCoroutine(reset());
            }
        }
    }
    
    /// <summary>
    /// Ignores hits from this car itself and hits on a crashed car. An attacker without a car name
    /// gets driver number -1, which the scoring code never uses because scoring needs a name. Once
    /// the damage is applied, life at or below zero triggers the crash and, for kills by the
    /// player, the mission counters.
    /// </summary>
    public bool suffer(GameObject otherCar, Weapons.WeaponType weaponType, string damageUnit, float damageValue, float enemyAttack)
    {
        if (thisCar == null)
        {
            thisCar = this.gameObject;
        }
        if (otherCar == thisCar)
        {
            return false;
        }

        if (crash)
        {
            return false;
        }

        string otherCarName = MonoUtils.getCarName(otherCar);
        int otheCarDriverNo = -1;
        if (otherCarName != null)
        {
            otheCarDriverNo = otherCar.GetComponent<GameCarFightData>().driverNo;
        }
        bool crashed =  suffer(otheCarDriverNo, otherCarName, damageUnit, damageValue, enemyAttack);
        if (mLife <= 0.0f)
        {
            // Here isPlayer means the attacker is the player, not this car.
            bool isPlayer = otherCarName == CarInfos.getPlayerDriverName();
            if (isPlayer
                && GlobalManager.getModeIndex() == Mode.Mode_Cup
			    && KingCup.KingCupExits)
            {
                string driverName = CarInfos.getAICarDriverName(driverNo);
                string ownerName = KingCup.INSTANCE.GetOwnerName();
                if (ownerName != null && ownerName == driverName)
                {
                    LevelTaskData.CrashKingCupOwerTimes++;
                }
            }

            processCrash(otherCarName);

            // PlayBoom is skipped on small-screen devices. Otherwise it plays only when the player
            // made the kill or this car's driver number is zero or below.
            if (!GlobalManager.isSmallScreenDevice()
                && (isPlayer || driverNo <= 0))
            {
                mCarEffect.PlayBoom();
            }

            // Counts a death only when this car's driver number is zero or below.
            if (driverNo <= 0)
            {
                GameData.addDeadCount();
            }

            // Mission counters track player kills only. They count kills made while
            // isInNo2Duration holds for the player's properties, kills by Bomb, Rocket or
            // TrackRocket, and kills by ExplosionSelf. Each kind has a separate tally when the
            // victim is of CrashSpecificCarType, and any weapon other than None also counts as a
            // prop kill.
            if (isPlayer)
            {
                if (otherCar.GetComponent<GameCarFightData>().mCarBasicProperties.isInNo2Duration())
                {
                    LevelTaskData.CrashCarNumViaHighSpeed++;
                    if (AICarType == LevelTaskData.CrashSpecificCarType)
                    {
                        LevelTaskData.CrashSpecificCarNumViaHighSpeed++;
                    }
                }
                if (weaponType == Weapons.WeaponType.Bomb
				    || weaponType == Weapons.WeaponType.Rocket
				    || weaponType == Weapons.WeaponType.TrackRocket)
                {
                    LevelTaskData.CrashCarNumViaRocket++;
                    if (AICarType == LevelTaskData.CrashSpecificCarType)
                    {
                        LevelTaskData.CrashSpecificCarNumViaRocket++;
                    }
                }

                if (weaponType == Weapons.WeaponType.ExplosionSelf)
                {
                    LevelTaskData.CrashCarViaExplosionSelf++;
                    if (AICarType == LevelTaskData.CrashSpecificCarType)
                    {
                        LevelTaskData.CrashSpecificCarNumViaExplosionSelf++;
                    }
                }
                if (weaponType != Weapons.WeaponType.None)
                {
                    LevelTaskData.CrashCarNumViaProps++;
                }
            }
        }
        return crashed;
    }

    /// <summary>
    /// The driverNo parameter is the attacker's number and hides the field of the same name. Damage
    /// is divided by armour, so 30 damage at armour 1.5 removes 20 life. A null damageUnit deals
    /// nothing. Returns true only when this hit brings life to zero, and false otherwise.
    /// </summary>
    public bool suffer(int driverNo, string enemyName, string damageUnit, float damageValue, float enemyAttack)
    {
        if (damageUnit == null)
        {
            return false;
        }
        
        float realDamage = damageValue / mCarBasicProperties.armor;

        // A score is sent as message 5 for a named attacker outside mode 2. The player uses a
        // fixed factor, while AI attackers index Score_AIDamageFactor by driver number. Damage
        // beyond the remaining life is cut to it first, so with 15 life and 20 damage the score is
        // (int)(15 * factor), truncated.
        if (enemyName != null
            && GlobalManager.getModeIndex() != Mode.Mode_Race)
        {
            Message message = default(Message);
            message.what = Message.Msg_AddScore;
            message.str1 = enemyName;
            float factor;
            if (CarInfos.getPlayerDriverName() == enemyName)
            {
                factor = DocumentData.Score_DamageFactor;
            }
            else
            {
                factor = DocumentData.Score_AIDamageFactor[driverNo];
            }
            if (realDamage >= mLife)
            {
                realDamage = mLife;
            }
            message.value1 = (int)(realDamage * factor);
            MessageControllCentercs.getInstance().sendMessage(message);
        }
        
        mLife -= realDamage;
        if (mLife <= 0.0f)
        {
            mLife = 0.0f;
            return true;
        }
        
        return damageUnit == CarBody && false;
    }
    
    public float life
    {
        get
        {
            return mLife;
        }
        set
        {
            mLife = value;
        }
    }
    public float FullLife
    {
        get
        {
            return mFullLife;
        }
        set
        {
            mFullLife = value;
        }
    }
    
    /// <summary>
    /// Creates the properties object early so the setters work even when called before Start.
    /// </summary>
    void Awake()
    {
        crash = false;

        checkCreateCarBasicProperties();
        myTransform = transform;
    }

    /// <summary>
    /// Used in mode 3: after one second the car and its children are deactivated instead of
    /// respawning.
    /// </summary>
    private IEnumerator DelayDeath()
    {
        yield return new WaitForSeconds(1.0f);
        mCarDamage.ReviveAllPartsRelation();
        gameObject.SetActiveRecursively(false);
        mCarEffect.CloseSeperateEffect();
        yield return null;
    }

    public void StopCarImmediately()
    {
        myRigidbody.angularVelocity = Vector3.zero;
        myRigidbody.velocity = Vector3.zero;
        foreach (var wheel in allWheels)
        {
            wheel.ResetWheel();
        }
    }

    /// <summary>
    /// Moves the car to the dead-car layer and stops it. On first use it finds the controller: for
    /// the player an enabled AxisCarController, else an enabled MobileCarController; for AI cars
    /// the AICarController. After RecoveryTime it re-enables the wheels and resets properties,
    /// damage, controller, AI and weapons. Mode 2 then lifts the car 1.5 units where it lies, while
    /// other modes return it to the saved pose. Clearing crash and refilling life come last, so
    /// hits stay blocked until the car is back.
    /// </summary>
    private IEnumerator reset()
    {
        MonoUtils.setLayerRecursively(gameObject, GlobalManager.getDeadCarLayer());
        myRigidbody.angularVelocity = Vector3.zero;
        myRigidbody.velocity = Vector3.zero;
        if (mCarController == null)
        {
            if (isPlayer())
            {
                AxisCarController axisCarController = GetComponent<AxisCarController>();
                if (axisCarController != null && axisCarController.enabled)
                {
                    mCarController = axisCarController;
                }
                else
                {
                    MobileCarController mobileCarController = GetComponent<MobileCarController>();
                    if (mobileCarController != null && mobileCarController.enabled)
                    {
                        mCarController = mobileCarController;
                    }
                }
            }
            else
            {
                mAICarController = GetComponent<AICarController>();
                mCarController = mAICarController;
            }
        }

        if (mCarController != null)
        {
            mCarController.stop();
        }
        yield return new WaitForSeconds(RecoveryTime);
        foreach(var wheel in allWheels)
        {
            wheel.ResetWheel();
            wheel.gameObject.active = true;
            wheel.gameObject.SetActiveRecursively(true);
            wheel.enabled = true;
        }
        
        mCarBasicProperties.reset();
        mCarDamage.revive();
        if (mCarController != null)
        {
            mCarController.resume();
        }
        
        if (mAICarController != null)
        {
            mAICarController.reset();
        }
        mWeapons.reset();
        
        myRigidbody.angularVelocity = Vector3.zero;
        myRigidbody.velocity = Vector3.zero;
        
        if (GlobalManager.getModeIndex() == Mode.Mode_Race)
        {
            Vector3 oldPosition = myTransform.position;
            myTransform.position = new Vector3(oldPosition.x, oldPosition.y + 1.5f, oldPosition.z);
        }
        else
        {
            myTransform.position = mOriginalPosition;
            myTransform.rotation = mOriginalRotation;
        }
        
        crash = false;
        mLife = mCarBasicProperties.maxLife;
        MonoUtils.setLayerRecursively(gameObject, GlobalManager.getCarLayer());
    }

    /// <summary>
    /// Relies on mode 1, the only mode in which Start creates mSeizeKingCup.
    /// </summary>
    public bool IsReadyToSeizeKingCup() {
        return life > 0.0f && mSeizeKingCup.Ready();
    }

    public void BeginSeizeKingCupCD() {
        mSeizeKingCup.BeginCD();
    }

    /// <summary>
    /// Hands the cup to otherCar only when this car owns it, otherCar is a different car, and
    /// otherCar is alive and off cooldown. Then this car's own cooldown starts.
    /// </summary>
    public void GiveUpKingCup(GameObject otherCar) {
        if (otherCar == null) {
            return;
        }

        if (KingCup.KingCupExits)
        {
            GameObject owner = KingCup.INSTANCE.getOwner();
            if (owner != null && owner == gameObject
                && otherCar != owner && otherCar.GetComponent<GameCarFightData>().IsReadyToSeizeKingCup())
            {
                KingCup.INSTANCE.Taken(otherCar);
                BeginSeizeKingCupCD();
            }
        }
    }

    /// <summary>
    /// Fetches the components that crash and reset use. It also gives Drivetrain the same
    /// CarBasicProperties object, so speed settings made here reach it.
    /// </summary>
    private void Start()
    {
        mWeapons = GetComponent<Weapons>();
        mCarBasicProperties.reset();
        GetComponent<Drivetrain>().mCarBasicProperties = mCarBasicProperties;
        mCarDamage = GetComponent<CarDamage>();
        mCarEffect = GetComponent<CarEffect>();
        if (GlobalManager.getModeIndex() == Mode.Mode_Cup)
        {
            mSeizeKingCup = new SeizeKingCup();
        }

        mAxles = GetComponent<Axles>();
        allWheels = mAxles.allWheels;
        myRigidbody = rigidbody;
    }

    /// <summary>
    /// Advances the property timers every frame and, in mode 1, the cup cooldown.
    /// </summary>
    void Update()
    {
        float deltaTime = Time.deltaTime;

        if (mCarBasicProperties != null)
        {
            mCarBasicProperties.update(deltaTime);
        }

        if (mSeizeKingCup != null)
        {
            mSeizeKingCup.Update(deltaTime);
        }
    }

    /// <summary>
    /// A crash of the player's car faster than DocumentData.ShakeCameraSpeed shakes the camera by
    /// that speed (Msg_DrasticCollision).
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        float speed = collision.relativeVelocity.magnitude;
        if (isPlayer() && speed > DocumentData.ShakeCameraSpeed)
        {
            Message message = default(Message);
            message.what = Message.Msg_DrasticCollision;
            message.value1 = (int)speed;
            MessageControllCentercs.getInstance().sendMessage(message);
        }
    }
}
