using UnityEngine;

public class DocumentData {

    public static readonly string[] UI_GAME_PlayerRankWord = { "st", "nd", "rd", "th", "th", "th", "th" };

    public const int TestCoin = 5000;
    public const int TestlGem = 0;

    public const int DefaultPlayerLevel = 1;

    public const int OriginalCoin = 5000;
    public const int OriginalGem = 0;

    public const float SoundVolumn = 0.8F;

    //this indicates debug mode is on or off
    public const bool DebugMode = false;

    //this option defines whether the game will upload user's data to Flurry server
    public const bool Flurry = true;



    //can be set to refer to car model
    public const float PlayerCarMass = 800;

    public const float DriftVelocitySqr = 400.0f;

    //store player's experience (not update instantly, update when game stops)
    public const int DefaultPlayerEXP = 0;

    public const float DriftSqrVelocityMS_TO_KMH_Factor = 12.960f;

    public const float DriftVelocityMS_TO_KMH_Factor = 3.6f;

    public const float TrackRocketVelocity = 300;

    //car customization system (x)
    public const int DefaultPlayerCarDecoration = -1;


    //a factor are applied to each of the weapon concerned
    //eg the spine is a x5, the power rocket is a x2
    //1.0f is x1, the basic unit.
    //1.0f will be converted to 100
    public const float WeaponDamageAdjust = 1.0F;
    public const float velocityDamageAdjust = 0.71428573f;
    public const float damageBackFactor = 0.1f;
    public const float sceneFactor = 0.2f;
    public const float damageBackZ = 1.5f;
    public const float FrontArmorFactor = 0.5f;
    public const int MaxRelativeVelocityForDamage = 120;


    //Weapon related constants or factors
    public const float Weapon_SlowFactor = 0.1f;
    public const float Weapon_SlowTime = 10.0f;

    public const float Weapon_NO2CastSqrDistance = 900.0f;

    public const float Weapon_ExplosionSelfSqrDistance = 16.0f;
    public const float Weapon_ExplosionSelfTriggerFight = 20.0f;

    public const float SeaponExplosionSelfForceUp = 80000;
    public const float SceneWeaponClosestDistanceSqr = 900.0f;

    public const float KingCupWeaponAngle = 30.0f;
    public const float KingCupWeaponDistance = 400.0f;

    public const float DeadFightWeaponAngle = 70.0f;
    public const float DeadFightWeaponDistance = 400.0f;

    public const float Weapon_BounceUpForce = 200000;
    public const float Weapon_BounceForwardForce1 = 100000;
    public const float Weapon_BounceForwardForce2 = 120000;

    public const float Weapon_InvincibleSqrDistance = 400.0f;
    public const float Weapon_InvincibleLifePercent = 50.0f;

    public const float Weapon_RaceAttackAngle = 5.0f;
    public const float Weapon_CommonAttackAngle = 25.0f;

    public const float Weapon_N2O_Speed = 50.6f;
    public const float Weapon_N2O_Duration = 0.1f;
    public const float Weapon_N2O_EffectDuration = 3.0f;

    public const float KingCupPreTime = 3.0f;
    public const float KingCupTakenSpeed = 50.0f;

    public const int BaseAISpeed = 35;

    public const int BaseSpeed = 60;
    public const int BaseLife = 100;
    public const int BaseAttack = 1;
    public const int DeltaSpeed = 5;

    public const float CarLateralFactor = 1.4f;

    public static float BombLongestSqrDistance = 90000f;

    public const float RaceModeNextPatrolDistanceSqr = 15f * 15f;

    public const int CollisionEffectForce = 500;
    public const float CollisionEffectBackZForce = 0.4f;

    public static float ShakeCameraSpeed = 10f;




    //24 hours = 1440
    //2880 = 48 hours
    public const int LimitedTimeOfferDuration = 2880;

    //score factor: 200 coins= 1000 score

    public const int Mode1_KillUnit = 400;

    public const int Mode2_KillScore = 400;

    public const int Mode3_PickUpKingCupScore = 400;

    public const int KingCupScore = 2000;

    public static int Score_DamageFactor = 5;
    public static readonly int[] Score_AIDamageFactor = { 12, 10, 9, 9, 9, 9 };

    public const int SmokeEffectLife = 30;

    public const int GuideBonusScore = 5000;

    public const int MaxRewardGemTimes = 5;
}
