/// <summary>
/// Holds fixed per-car tables for 14 car types numbered from 1, each per-type array read at index
/// type − 1, plus the player's upgrade and ownership progress. Speed, life and attack each keep a
/// current step per car, loaded from PersistenceHelper the first time any getter, cost query or
/// increment needs it, with the _Init table used when nothing is stored. Increments change the
/// in-memory step and persist it at once. A step maps to a stat value through its *Step table at
/// index step − 1, and to a cost through CarUpgradeStep at index step.
/// </summary>
public class CarInfos {
    /// <summary>
    /// Driver numbers from 1 upward map to these names at index driverNo − 1; getDriverNo does the
    /// reverse lookup.
    /// </summary>
    private static readonly string[] AIDriverNames = new string[] { "Emily", "Joey", "Rose", "David", "Nate", "Elena", "Jimmy", "Kurt", "Lily", "Ruby", "Han", "Mark", "Erin", "Monica" };

    private static readonly string PlayerDriverName = "You";

    public const int CarTypeBettle1 = 1;
    public const int CarTypeNewCar3 = 2;
    public const int CarTypeBettle2 = 3;
    public const int CarTypeNewCar1 = 4;
    public const int CarTypeNewCar5 = 5;
    public const int CarTypeNewCar2 = 6;
    public const int CarTypeOrangeFerrari = 7;
    public const int CarTypeNewCar6 = 8;
    public const int CarTypeNewCar4 = 9;
    public const int CarTypeBus1 = 10;
    public const int CarTypeRedFerrari = 11;
    public const int CarTypeHunmer2 = 12;
    public const int CarTypeBus2 = 13;
    public const int CarTypeHunmer1 = 14;

    public const float BusHeightAdjust = 0.54f;

    public const int PurchaseCurrencyCoin = 1;
    public const int PurchaseCurrencyGem = 2;

    public const int CarKindNumber = 12;
    public const int CarModeNumber = 14;

    /// <summary>
    /// Indexed by car type − 1: the two non-zero entries sit at indices 9 and 12, which are types
    /// 10 and 13, matching CarTypeBus1 and CarTypeBus2.
    /// </summary>
    public static readonly float[] CarYAdjust = { 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, BusHeightAdjust, 0.0f, 0.0f, BusHeightAdjust, 0.0f };

    public static readonly float[] AIGears = { 7.2f, 6.3f, 5.5f, 4.8f, 4.35f, 3.95f, 3.35f, 3.12f, 2.9f, 2.73f, 2.55f, 2.42f, 2.29f, 2.17f, 2.07f, 1.98f, 1.92f, 1.81f, 1.76f };
    /// <summary>
    /// Gears repeats the last 13 ratios of AIGears, and AIGears puts six larger ratios ahead of
    /// them; neither table is read inside this class.
    /// </summary>
    public static readonly float[] Gears = { 3.35f, 3.12f, 2.9f, 2.73f, 2.55f, 2.42f, 2.29f, 2.17f, 2.07f, 1.98f, 1.92f, 1.81f, 1.76f };

    /// <summary>
    /// Maps car type − 1 to a display position, and types 3 and 9 hold -1. Example: type 1 reads
    /// index 0 and gives 3, and display order 3 maps back to type 1.
    /// </summary>
    private static readonly int[] CarDisplayNo = {3, 7, -1, 4, 1, 2, 6, 5, 
        -1, 8, 9, 10,
        11, 12};


    /// <summary>
    /// Starting steps used when no saved step exists. Each _Init/_Total pair gives a car's first
    /// and highest step, and every value across these tables lies in 1..8, so it can index the
    /// 8-entry *Step tables.
    /// </summary>
    private static readonly int[] CarLife_Init = {
        1, 4, 1, 2, 1, 1,
        2, 2, 3, 3, 3, 4,
        5, 5
    };

    private static readonly int[] CarLife_Total = {
        3, 6, 3, 5, 1, 2,
        4, 4, 6, 5, 6, 6,
        7, 8
    };


    private static readonly int[] CarAttack_Init = {
        2, 3, 2, 3, 1, 1,
        3, 2, 4, 3, 4, 4,
        5, 6
    };

    private static readonly int[] CarAttack_Total = {
        4, 7, 4, 6, 1, 2,
        5, 5, 6, 6, 6, 7,
        8, 8,
    };


    private static readonly int[] CarSpeed_Init = {
        2, 4, 2, 4, 1, 1,
        3, 3, 4, 3, 4, 4,
        5, 6
    };

    private static readonly int[] CarSpeed_Total = {
        3, 6, 3, 5, 1, 2,
        5, 4, 6, 6, 6, 7,
        7, 8
    };

    /// <summary>
    /// Armor is a fixed per-type factor with no upgrade step, and getCarArmor returns it directly.
    /// </summary>
    private static readonly float[] CarArmor_Init = { 1.0f, 1.05f, 1.0f, 1.10f, 1.0f, 1.0f,
        1.0f, 1.0f, 1.05f, 1.05f, 1.1f, 1.25f,
        1.6f, 1.6f
    };

    /// <summary>
    /// Values match PurchaseCurrencyCoin (1) and PurchaseCurrencyGem (2); types 2, 4 and 14 are the
    /// gem-priced cars.
    /// </summary>
    private static readonly int[] UnlockCurrencyType = { 1, 2, 1, 2, 1, 1,
        1, 1, 1, 1,1, 1,
        1, 2
    };

    private static readonly int[] UnlockCoinNum = { 5000, 50000, 5000, 25000, 0, 3000,
        32500, 14000, 85000, 52500,102500, 145000,
        225000, 250000
    };

    private static readonly int[] UnlockGemNum = { 80, 500, 80, 250, 0, 60,
        340, 150, 850, 550,1050, 1450,
        2250, 2500
    };

    /// <summary>
    /// Minimum player level per type. An entry of 0 makes isCarUnlock true for any player level of
    /// 0 or more.
    /// </summary>
    private static readonly int[] UnlockPlayerLevel = { 8, 0, 4, 0, 0, 0,
        16, 12, 24, 24,28, 36,
        40, 0
    };

    private static readonly int[] CarScore = { 6, 7, 6, 6, 5, 5,
        6, 6, 7, 7, 7, 7,
        8, 8
    };



    /// <summary>
    /// Stat value per step, read at index step − 1, so valid steps run from 1 to 8. Example: a type
    /// 1 car with no saved speed starts at CarSpeed_Init[0] = 2 and gets CarSpeedStep[1] = 65.
    /// </summary>
    private static readonly int[] CarSpeedStep = {
        60, 
        65,
        75,
        80,
        85,
        90,
        95,
        100 };

    private static readonly int[] CarLifeStep = {
        80, 100, 140, 180, 230, 280, 320, 400 };

    private static readonly int[] CarAttackStep = {
        80, 100, 120, 135, 150,
        160, 180, 200 };

    /// <summary>
    /// Indexed by the current step itself rather than step − 1. Example: a car whose attack step is
    /// 2 reads CarUpgradeStep[2] = 1200.
    /// </summary>
    private static readonly int[] CarUpgradeStep = { 0, 800, 1200, 2500, 6000, 12000, 22000, 38000 };

    /// <summary>
    /// Current steps per car type, loaded lazily; null means they have not yet been read from
    /// PersistenceHelper.
    /// </summary>
    private static int[] CarLife_Has;
    private static int[] CarAttack_Has;
    private static int[] CarSpeed_Has;

    /// <summary>
    /// Linear scan that returns the first type whose display position equals order, or -1 when
    /// nothing matches. Example: order 4 is found at index 3, giving type 4.
    /// </summary>
    public static int TransformDisplayOrderToCarType(int order) {
        for (int i = 0; i != CarDisplayNo.Length; i++) {
            if (CarDisplayNo[i] == order) {
                return i + 1;
            }
        }
        return -1;
    }

    public static int TransformCarTypeToDisplayOrder(int carType) {
        return CarDisplayNo[(carType - 1)];
    }

    /// <summary>
    /// Zero or negative numbers mean the player. Positive numbers index the AI name list, so 1
    /// gives its first entry.
    /// </summary>
    public static string getAICarDriverName(int driverNo) {
        if (driverNo <= 0) {
            return PlayerDriverName;
        }
        return AIDriverNames[driverNo - 1];
    }

    public static string getPlayerDriverName() {
        return PlayerDriverName;
    }

    public static int getCarSpeedTotalSteps(int type) {
        return CarSpeed_Total[(type - 1)];
    }

    public static int getCarLifeTotalSteps(int type) {
        return CarLife_Total[(type - 1)];
    }

    public static int getCarAttackTotalSteps(int type) {
        return CarAttack_Total[(type - 1)];
    }

    /// <summary>
    /// Reads the current speed step and converts it to a value through CarSpeedStep, so the step
    /// must be at least 1 for the lookup.
    /// </summary>
    public static int getCarSpeed(int type) {

        CheckCarSpeedState();

        int step = CarSpeed_Has[(type - 1)];

        return CarSpeedStep[(step - 1)];
    }

    public static int GetCarScore(int type) {
        return CarScore[(type - 1)];
    }

    public static int getCarLife(int type) {
        CheckCarLifeState();

        int step = CarLife_Has[(type - 1)];

        return CarLifeStep[(step - 1)];
    }

    public static int getCarAttack(int type) {
        CheckCarAttackState();

        int step = CarAttack_Has[(type - 1)];

        return CarAttackStep[(step - 1)];
    }

    public static int getCarSpeedStep(int type) {
        CheckCarSpeedState();

        return CarSpeed_Has[(type - 1)];
    }

    public static int getCarLifeStep(int type) {
        CheckCarLifeState();

        return CarLife_Has[(type - 1)];
    }

    public static int getCarAttackStep(int type) {
        CheckCarAttackState();

        return CarAttack_Has[(type - 1)];
    }

    //call to update upgrade component
    public static int incrementCarSpeedHasFactor(int type) {

        CheckCarSpeedState();

        // The step is raised without being compared to CarSpeed_Total; getCarSpeedTotalSteps gives
        // the ceiling a caller can check before calling.
        CarSpeed_Has[(type - 1)]++;

        // Persisting right after the in-memory change keeps the saved step equal to CarSpeed_Has,
        // and CheckCarSpeedState reads that value back in a later run.
        PersistenceHelper.savePlayerCarSpeed(type, CarSpeed_Has[(type - 1)]);

        return CarSpeed_Has[(type - 1)];
    }

    public static int incrementCarLife(int type) {
        CheckCarLifeState();

        CarLife_Has[(type - 1)]++;

        PersistenceHelper.savePlayerCarLife(type, CarLife_Has[(type - 1)]);

        return CarLife_Has[(type - 1)];
    }

    public static int incrementCarAttack(int type) {
        CheckCarAttackState();

        CarAttack_Has[(type - 1)]++;

        PersistenceHelper.savePlayerCarAttack(type, CarAttack_Has[(type - 1)]);

        return CarAttack_Has[(type - 1)];
    }

    /// <summary>
    /// Loads once per process. For each type 1..14, a negative stored value means nothing was saved
    /// and the _Init entry is used; otherwise the stored step wins. After that, only the increment
    /// methods change the array.
    /// </summary>
    private static void CheckCarSpeedState() {
        if (CarSpeed_Has == null) {
            CarSpeed_Has = new int[CarSpeed_Init.Length];

            for (int i = 0; i != CarSpeed_Has.Length; i++) {

                int state = PersistenceHelper.getPlayerCarSpeed(i + 1);

                if (state < 0) {
                    CarSpeed_Has[i] = CarSpeed_Init[i];
                } else {
                    CarSpeed_Has[i] = state;
                }
            }
        }
    }

    private static void CheckCarLifeState() {

        if (CarLife_Has == null) {
            CarLife_Has = new int[CarLife_Init.Length];

            for (int i = 0; i != CarLife_Has.Length; i++) {

                int state = PersistenceHelper.getPlayerCarLife(i + 1);

                if (state < 0) {
                    CarLife_Has[i] = CarLife_Init[i];
                } else {
                    CarLife_Has[i] = state;
                }
            }
        }
    }

    private static void CheckCarAttackState() {

        if (CarAttack_Has == null) {
            CarAttack_Has = new int[CarAttack_Init.Length];

            for (int i = 0; i != CarAttack_Has.Length; i++) {

                int state = PersistenceHelper.getPlayerCarAttack(i + 1);

                if (state < 0) {
                    CarAttack_Has[i] = CarAttack_Init[i];
                } else {
                    CarAttack_Has[i] = state;
                }
            }
        }
    }

    public static int GetUpgradeCarAttackCost(int type) {
        CheckCarAttackState();
        return CarUpgradeStep[CarAttack_Has[(type - 1)]];
    }

    public static int GetUpgradeCarLifeCost(int type) {
        CheckCarLifeState();
        return CarUpgradeStep[CarLife_Has[(type - 1)]];
    }

    public static int GetUpgradeCarSpeedCost(int type) {
        CheckCarSpeedState();
        return CarUpgradeStep[CarSpeed_Has[(type - 1)]];
    }

    public static float getCarArmor(int type) {
        return CarArmor_Init[(type - 1)];
    }

    public static int getCarUnlockCurrencyType(int carType) {
        return UnlockCurrencyType[(carType - 1)];
    }

    /// <summary>
    /// Any currency value other than PurchaseCurrencyCoin reads the gem table. Example: type 2 has
    /// currency 2 and costs UnlockGemNum[1] = 500, while type 1 uses coins and costs 5000.
    /// </summary>
    public static int GetCarUnlockCurrencyValue(int carType) {
        int currType = getCarUnlockCurrencyType(carType);

        if (currType == PurchaseCurrencyCoin) {
            return UnlockCoinNum[(carType - 1)];
        } else {
            return UnlockGemNum[(carType - 1)];
        }
    }

    /// <summary>
    /// Returns the backing array itself, not a copy, so a caller's writes change the prices every
    /// other reader sees.
    /// </summary>
    public static int[] getCarUnlockCoinNum() {
        return UnlockCoinNum;
    }

    public static int getCarUnlockCoinNum(int type) {
        return UnlockCoinNum[(type - 1)];
    }

    public static int[] getCarUnlockGemNum() {
        return UnlockGemNum;
    }

    public static int getCarUnlockGemNum(int type) {
        return UnlockGemNum[(type - 1)];
    }

    public static int getCarUnlockPlayerLevel(int type) {
        return UnlockPlayerLevel[(type - 1)];
    }

    /// <summary>
    /// Example: type 3 needs level 4, so playerLevel 3 gives false and 4 gives true.
    /// </summary>
    public static bool isCarUnlock(int carType, int playerLevel) {
        return UnlockPlayerLevel[(carType - 1)] <= playerLevel;
    }

    //used to store eh state in memory
    private static bool[] OwnCar;

    /// <summary>
    /// Loads all CarModeNumber flags from PersistenceHelper on the first call, then answers from
    /// memory.
    /// </summary>
    public static bool ownCar(int carType) {

        if (OwnCar == null) {
            OwnCar = new bool[CarModeNumber];

            for (int i = 0; i != OwnCar.Length; i++) {
                OwnCar[i] = PersistenceHelper.getPlayerCarUnlockState(i + 1);
            }
        }

        return OwnCar[(carType - 1)];
    }

    public static void saveCar(int carType, bool state) {
        // Indexes OwnCar directly, so ownCar must have run at least once first; the flag is then
        // persisted under the 1-based type.
        OwnCar[carType - 1] = state;
        PersistenceHelper.savePlayerUnlockState(carType, state);
    }

    /// <summary>
    /// Inverse of getAICarDriverName for AI names; the player name and any unknown name both give
    /// -1.
    /// </summary>
    public static int getDriverNo(string name) {

        if (name == PlayerDriverName) {
            return -1;
        }

        for (int i = 0; i != AIDriverNames.Length; i++) {
            if (AIDriverNames[i] == name) {
                return i + 1;
            }
        }
        return -1;
    }
}
