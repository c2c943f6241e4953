/*
 * Lazily loads Unity assets from Resources folders and caches them in static fields. The assets
 * are weapon, equipment, scene-weapon and effect prefabs, audio clips, car prefabs, per-scene
 * lighting prefabs, lightmaps, skybox textures and a garage cubemap. Most getters check their
 * field, call Resources.Load with a folder prefix and a fixed name on the first request, cast the
 * result, store it and return it; later calls return the stored object. GetEquipment and
 * GetAudioClip map enum values onto those getters, and the UI getters forward to
 * UIPrefabContainer. Lightmaps, skyboxes and the cubemap are loaded again on every call.
 */
using UnityEngine;

public class PrefabSources {
	/// <summary>
	/// Folder prefixes that are joined with asset names to form Resources paths. Each one ends in a
	/// slash, so WeaponDir + "Bomb" gives "Weapon/Bomb".
	/// </summary>
	private static string EquipmentDir = "Equipment/";
	private static string WeaponDir = "Weapon/";
	private static string SoundDir = "Sound/";
	private static string CommonDir = "Common/";
	private static string Effect = "Effect/";
	private static string Lightmap = "Lightmap/";
	/// <summary>
	/// Static field initializers run in textual order, so Effect is already set here and this gives
	/// "Effect/SkyBoxTexture/". If this line moved above Effect, Effect would still be null, C#
	/// would treat it as empty in the concatenation, and skyboxes would be looked up under
	/// "SkyBoxTexture/".
	/// </summary>
	private static string Skybox = Effect + "SkyBoxTexture/";
	
	//弹
	private static GameObject BombPrefab;
	private static GameObject RocketPrefab;
	private static GameObject TrackRocketPrefab;
	private static GameObject CarExplosionPrefab;
	
	//道具
	private static GameObject EquipmentDoubleWingSaw2;
	private static GameObject EquipmentBounceForward2;
	private static GameObject EquipmentBumper2;
	private static GameObject EquipmentBigSaw;
	private static GameObject EquipmentBounceForward;
	private static GameObject EquipmentBounceUp;
	private static GameObject EquipmentDoubleWingSaw;
	private static GameObject EquipmentFall;
	private static GameObject EquipmentShoverBumper;
	private static GameObject EquipmentSmallSaw;
	private static GameObject EquipmentSpike;
	private static GameObject EquipmentThickBumper;
	private static GameObject EquipmentThickNail;
	
	//sound
	private static AudioClip SoundBoom;
	private static AudioClip SoundCarExplosionBoom;
	private static AudioClip SoundEngine;
	private static AudioClip SoundNoEngine;
	private static AudioClip SoundCarCrash;
	private static AudioClip SoundCarScratch;
	private static AudioClip SoundCarBrake;
	private static AudioClip SoundEngineUp;
	private static AudioClip SoundSaw;
	private static AudioClip SoundButton;
	private static AudioClip SoundDefense;
	private static AudioClip SoundCountDownLow;
	private static AudioClip RocketFly;
	private static AudioClip SoundCountDownHigh;
	private static AudioClip MusicBG;
	
	/// <summary>
	/// Holds one slot per car type, 14 in all, filled by GetCarPrefab at index carType - 1.
	/// </summary>
	private static GameObject[] Cars;
	
	//场景道具
	private static GameObject SceneWeaponNo2;
	private static GameObject SceneWeaponBomb;
	private static GameObject SceneWeaponRocket;
	private static GameObject SceneWeaponTrackRocket;
	private static GameObject SceneWeaponInvincible;
	private static GameObject SceneWeaponExplosionSelf;
	private static GameObject KingCupContainer;
	
	//effect
	//爆炸特效
	private static GameObject EffectCarDamaged;
	private static GameObject EffectExplosion;
	/// <summary>
	/// Holds car-specific invincibility effects in 14 slots, using the same carType - 1 indexing as
	/// Cars.
	/// </summary>
	private static GameObject[] EffectInvinsibles;
	private static GameObject EffectSpeedUp;
	private static GameObject EffectCollision;
	private static GameObject EffectSawSpark;
	private static GameObject EffectShadowProjector;
	private static GameObject EffectWheel;
	private static GameObject EffectSkidSmokeSimple;
	private static GameObject EffectDiamond_effect_02;
	
	
	//场景物体光照物体
	private static GameObject[] SceneLight0;
	private static GameObject[] SceneLight1;
	private static GameObject[] SceneSunflare;
	private static GameObject[] SceneNotImportant;
	
	private static Cubemap GarageCubemap;

	public static void Init() {
		
	}
	
	/// <summary>
	/// Returns the bomb prefab from "Weapon/Bomb", loading it once and reusing the cached object
	/// after that. The rocket, track-rocket and car-explosion getters below follow the same pattern
	/// under WeaponDir.
	/// </summary>
	public static GameObject GetBombPrefab()
	{
		// UnityEngine.Object overloads ==, so a cached asset that Unity has since destroyed or
		// unloaded also counts as null here and is loaded again.
		if(BombPrefab == null)
		{
			// The explicit cast throws InvalidCastException if the asset at this path is not a
			// GameObject. A null result passes through the cast unchanged.
			BombPrefab = (GameObject)Resources.Load(WeaponDir + "Bomb");
		}
		return BombPrefab;
	}
	public static GameObject GetRocketPrefab()
	{
		if(RocketPrefab == null)
		{
			RocketPrefab = (GameObject)Resources.Load(WeaponDir + "Rocket");
		}
		return RocketPrefab;
	}
	public static GameObject GetTrackRocketPrefab()
	{
		if(TrackRocketPrefab == null)
		{
			TrackRocketPrefab = (GameObject)Resources.Load(WeaponDir + "TrackRocket");
		}
		return TrackRocketPrefab;
	}
	public static GameObject GetCarExplosionPrefab()
	{
		if(CarExplosionPrefab == null)
		{
			CarExplosionPrefab = (GameObject)Resources.Load(WeaponDir + "CarExplosion");
		}
		return CarExplosionPrefab;
	}
	/// <summary>
	/// The equipment getters are private and are reached only through GetEquipment. Each one caches
	/// its prefab from the "Equipment/" folder.
	/// </summary>
	private static GameObject GetEquipmentDoubleWingSaw2()
	{
		if(EquipmentDoubleWingSaw2 == null)
		{
			EquipmentDoubleWingSaw2 = (GameObject)Resources.Load(EquipmentDir + "doubleWingElectricSaw2");
		}
		return EquipmentDoubleWingSaw2;
	}
	private static GameObject GetEquipmentBounceForward2()
	{
		if(EquipmentBounceForward2 == null)
		{
			EquipmentBounceForward2 = (GameObject)Resources.Load(EquipmentDir + "bounceForward2");
		}
		return EquipmentBounceForward2;
	}
	private static GameObject GetEquipmentBumper2()
	{
		if(EquipmentBumper2 == null)
		{
			EquipmentBumper2 = (GameObject)Resources.Load(EquipmentDir + "bumper2");
		}
		return EquipmentBumper2;
	}
	private static GameObject GetEquipmentBigSaw()
	{
		if(EquipmentBigSaw == null)
		{
			EquipmentBigSaw = (GameObject)Resources.Load(EquipmentDir + "bigElectricSaw");
		}
		return EquipmentBigSaw;
	}
	private static GameObject GetEquipmentBounceForward()
	{
		if(EquipmentBounceForward == null)
		{
			EquipmentBounceForward = (GameObject)Resources.Load(EquipmentDir + "bounceForward");
		}
		return EquipmentBounceForward;
	}
	private static GameObject GetEquipmentBounceUp()
	{
		if(EquipmentBounceUp == null)
		{
			EquipmentBounceUp = (GameObject)Resources.Load(EquipmentDir + "bounceUp");
		}
		return EquipmentBounceUp;
	}
	private static GameObject GetEquipmentDoubleWingSaw()
	{
		if(EquipmentDoubleWingSaw == null)
		{
			EquipmentDoubleWingSaw = (GameObject)Resources.Load(EquipmentDir + "doubleWingElectricSaw");
		}
		return EquipmentDoubleWingSaw;
	}
	private static GameObject GetEquipmentFall()
	{
		if(EquipmentFall == null)
		{
			EquipmentFall = (GameObject)Resources.Load(EquipmentDir + "Fall");
		}
		return EquipmentFall;
	}
	/// <summary>
	/// The field EquipmentShoverBumper is filled from the asset named "ShovelBumper".
	/// </summary>
	private static GameObject GetEquipmentShovelBumper()
	{
		if(EquipmentShoverBumper == null)
		{
			EquipmentShoverBumper = (GameObject)Resources.Load(EquipmentDir + "ShovelBumper");
		}
		return EquipmentShoverBumper;
	}
	private static GameObject GetEquipmentSmallElectricSaw()
	{
		if(EquipmentSmallSaw == null)
		{
			EquipmentSmallSaw = (GameObject)Resources.Load(EquipmentDir + "smallElectricSaw");
		}
		return EquipmentSmallSaw;
	}
	private static GameObject GetEquipmentSpike()
	{
		if(EquipmentSpike == null)
		{
			EquipmentSpike = (GameObject)Resources.Load(EquipmentDir + "spike");
		}
		return EquipmentSpike;
	}
	private static GameObject GetEquipmentThickBumper()
	{
		if(EquipmentThickBumper == null)
		{
			 EquipmentThickBumper = (GameObject)Resources.Load(EquipmentDir + "thickBumper");
		}
		return EquipmentThickBumper;
	}
	private static GameObject GetEquipmentThickNail()
	{
		if(EquipmentThickNail == null)
		{
			EquipmentThickNail = (GameObject)Resources.Load(EquipmentDir + "thickNail");
		}
		return EquipmentThickNail;
	}
	/// <summary>
	/// Sound getters cache AudioClips from "Sound/". Several getters load numbered files: engine-up
	/// is car1, no-engine car2, brake car3, scratch car4 and crash car5.
	/// </summary>
	public static AudioClip GetSoundBoom()
	{
		if(SoundBoom == null)
		{
			SoundBoom = (AudioClip) Resources.Load(SoundDir + "boom");
		}
		return SoundBoom;
	}

	public static AudioClip GetCarExplosionBoom() {
		if (SoundCarExplosionBoom == null) {
			// The car-explosion sound comes from the clip "bomb_attack", not from "boom".
			SoundCarExplosionBoom = (AudioClip) Resources.Load(SoundDir + "bomb_attack");
		}
		return SoundCarExplosionBoom;
	}

	public static AudioClip GetSoundEngine()
	{
		if(SoundEngine == null)
		{
			SoundEngine = (AudioClip) Resources.Load(SoundDir + "engine");
		}
		return SoundEngine;
	}
	public static AudioClip GetSoundButton()
	{
		if(SoundButton == null)
		{
			SoundButton = (AudioClip) Resources.Load(SoundDir + "button");
		}
		return SoundButton;
	}
	public static AudioClip GetSoundEngineUp()
	{
		if(SoundEngineUp == null)
		{
			SoundEngineUp = (AudioClip) Resources.Load(SoundDir + "car1");
		}
		return SoundEngineUp;
	}
	public static AudioClip GetSoundNoEngine()
	{
		if(SoundNoEngine == null)
		{
			SoundNoEngine = (AudioClip) Resources.Load(SoundDir + "car2");
		}
		return SoundNoEngine;
	}
	public static AudioClip GetSoundBrake()
	{
		if(SoundCarBrake == null)
		{
			SoundCarBrake = (AudioClip) Resources.Load(SoundDir + "car3");
		}
		return SoundCarBrake;
	}
	public static AudioClip GetSoundScratch()
	{
		if(SoundCarScratch == null)
		{
			SoundCarScratch = (AudioClip) Resources.Load(SoundDir + "car4");
		}
		return SoundCarScratch;
	}
	public static AudioClip GetSoundCarCrash()
	{
		if(SoundCarCrash == null)
		{
			SoundCarCrash = (AudioClip) Resources.Load(SoundDir + "car5");
		}
		return SoundCarCrash;
	}
	public static AudioClip GetSoundDefense()
	{
		if(SoundDefense == null)
		{
			SoundDefense = (AudioClip) Resources.Load(SoundDir + "defense");
		}
		return SoundDefense;
	}
	public static AudioClip GetSoundSaw()
	{
		if(SoundSaw == null)
		{
			SoundSaw = (AudioClip) Resources.Load(SoundDir + "saw");
		}
		return SoundSaw;
	}
	public static AudioClip GetMusicBG()
	{
		if(MusicBG == null)
		{
			MusicBG = (AudioClip) Resources.Load(SoundDir + "gbgm");
		}
		return MusicBG;
	}
	public static AudioClip GetSoundCountDownHigh()
	{
		if(SoundCountDownHigh == null)
		{
			SoundCountDownHigh = (AudioClip) Resources.Load(SoundDir + "countDownHigh");
		}
		return SoundCountDownHigh;
	}
	public static AudioClip GetSoundCountDownLow()
	{
		if(SoundCountDownLow == null)
		{
			SoundCountDownLow = (AudioClip) Resources.Load(SoundDir + "countDownLow");
		}
		return SoundCountDownLow;
	}
	public static AudioClip GetSoundRocketFly()
	{
		if(RocketFly == null)
		{
			RocketFly = (AudioClip) Resources.Load(SoundDir + "fly");
		}
		return RocketFly;
	}
	/// <summary>
	/// Maps a weapon type to its equipment prefab. Any weapon type without a case here leaves ret
	/// null, so callers must handle a null result.
	/// </summary>
	public static GameObject GetEquipment(Weapons.WeaponType weaponType)
	{
		GameObject ret = null;
		switch(weaponType)
		{
		case Weapons.WeaponType.DoubleWingSaw2:
			ret = GetEquipmentDoubleWingSaw2();
			break;
		case Weapons.WeaponType.BounceForward2:
			ret = GetEquipmentBounceForward2();
			break;
		case Weapons.WeaponType.Bumper2:
			ret = GetEquipmentBumper2();
			break;
		case Weapons.WeaponType.BigElectricSaw:
			ret = GetEquipmentBigSaw();
			break;
		// Bounce loads the "bounceForward" prefab, while FrontShovelBumper below loads "bounceUp".
		case Weapons.WeaponType.Bounce:
			ret = GetEquipmentBounceForward();
			break;
		case Weapons.WeaponType.DoubleWingSaw:
			ret = GetEquipmentDoubleWingSaw();
			break;
		case Weapons.WeaponType.FalloutBall:
			ret = GetEquipmentFall();
			break;
		case Weapons.WeaponType.FrontShovelBumper:
			ret = GetEquipmentBounceUp();
			break;
		case Weapons.WeaponType.ShovelBumper:
			ret = GetEquipmentShovelBumper();
			break;
		case Weapons.WeaponType.SmallElectricSaw:
			ret = GetEquipmentSmallElectricSaw();
			break;
		case Weapons.WeaponType.Spike:
			ret = GetEquipmentSpike();
			break;
		case Weapons.WeaponType.ThickBumper:
			ret = GetEquipmentThickBumper();
			break;
		case Weapons.WeaponType.ThickNail:
			ret = GetEquipmentThickNail();
			break;
		}
		return ret;
	}

	/// <summary>
	/// Picks the click sound for a button. The next-car, previous-car and select-prop buttons on
	/// the main screen play the engine clip, and every other button type falls through to the
	/// generic button clip.
	/// </summary>
	public static AudioClip GetAudioClip(ButtonClickMsg.ButtonType buttonType)
	{
		AudioClip ret = null;
		switch(buttonType)
		{
		case ButtonClickMsg.ButtonType.MainNextCar:
			ret = GetSoundEngine();
			break;
		case ButtonClickMsg.ButtonType.MainPreCar:
			ret = GetSoundEngine();
			break;
		case ButtonClickMsg.ButtonType.MainSelectProp:
			ret = GetSoundEngine();
			break;
		default:
			ret = GetSoundButton();
			break;
		}
		return ret;
	}
	/// <summary>
	/// Returns the prefab for a one-based car type. For example, carType 3 uses slot 2 and the path
	/// "Common/car3". Valid values are 1 to 14; carType 0 or 15 throws IndexOutOfRangeException.
	/// </summary>
	public static GameObject GetCarPrefab(int carType)
	{
		if(Cars == null)
		{
			// The array is created on the first call only. Later calls reuse it and fill slots one
			// by one as car types are requested.
			Cars = new GameObject[14];
		}
		int index = carType - 1;
		GameObject ret = Cars[index];
		// A slot is reloaded if it is still null, so a car whose load failed is retried on the
		// next request.
		if(ret == null)
		{
			string carName = "car" + carType;
			Cars[index] = (GameObject)Resources.Load(CommonDir + carName);
			ret = Cars[index];
		}
		return ret;
	}
	
	//场景武器prefab
	public static GameObject GetSceneWeaponNo2()
	{
		if(SceneWeaponNo2 == null)
		{
			// Scene-weapon prefabs and the king cup container are cached from "Common/", the same
			// folder that holds the car prefabs.
			SceneWeaponNo2 = (GameObject)Resources.Load(CommonDir + "SceneWeaponNo2");
		}
		return SceneWeaponNo2;
	}
	public static GameObject GetSceneWeaponRocket()
	{
		if(SceneWeaponRocket == null)
		{
			SceneWeaponRocket = (GameObject)Resources.Load(CommonDir + "SceneWeaponRocket");
		}
		return SceneWeaponRocket;
	}
	public static GameObject GetSceneWeaponBomb()
	{
		if(SceneWeaponBomb == null)
		{
			SceneWeaponBomb = (GameObject)Resources.Load(CommonDir + "SceneWeaponBomb");
		}
		return SceneWeaponBomb;
	}
	public static GameObject GetSceneWeaponTrackRocket()
	{
		if(SceneWeaponTrackRocket == null)
		{
			SceneWeaponTrackRocket = (GameObject)Resources.Load(CommonDir + "SceneWeaponTrackRocket");
		}
		return SceneWeaponTrackRocket;
	}
	public static GameObject GetSceneWeaponExplosionSelf()
	{
		if(SceneWeaponExplosionSelf == null)
		{
			SceneWeaponExplosionSelf = (GameObject)Resources.Load(CommonDir + "SceneWeaponExplosionSelf");
		}
		return SceneWeaponExplosionSelf;
	}
	public static GameObject GetSceneWeaponInvincible()
	{
		if(SceneWeaponInvincible == null)
		{
			SceneWeaponInvincible = (GameObject)Resources.Load(CommonDir + "SceneWeaponInvincible");
		}
		return SceneWeaponInvincible;
	}
	public static GameObject GetKingCupContainer()
	{
		if(KingCupContainer == null)
		{
			KingCupContainer = (GameObject)Resources.Load(CommonDir + "KingCupContainer");
		}
		return KingCupContainer;
	}
	
//    UI
	public static GameObject GetUIGuidePurchaseCarPrefab()
	{
		// This returns exactly the same prefab as GetUIGuideFirstGame1Prefab.
		return GetUIGuideFirstGame1Prefab();
	}
	
	public static GameObject GetUIGuideKillCar() {
		// The UI getters pass straight through to UIPrefabContainer and keep no cache of their own
		// in this class.
		return UIPrefabContainer.GetUIGuideKillCar();
	}
	
	public static GameObject GetUIGuideKingCup() {
		return UIPrefabContainer.GetUIGuideKingCup();
	}
	
	public static GameObject GetUIGuideRace() {
		return UIPrefabContainer.GetUIGuideRace();
	}
	
	public static GameObject GetUIRatePrefab()
	{
		return UIPrefabContainer.GetUIRatePrefab();
	}
	
	public static GameObject GetUIGuideFirstGame1Prefab()
	{
		return UIPrefabContainer.GetUIGuideFirstGame1Prefab();
	}
	
	public static GameObject GetUIExitGame()
	{
		return UIPrefabContainer.GetUIExitGame();
	}
	
	/**
	 * 每日奖励button
	 */
	public static GameObject GetUIDailyRewardButton() {
		// Returns the prefab for the daily reward button.
		return UIPrefabContainer.GetUIDailyRewardButton();
	}
	
	/**
	 * 每日奖励Dialog
	 */
	
	public static GameObject GetUIDailyRewardDialog() {
		// Returns the prefab for the daily reward dialog.
		return UIPrefabContainer.GetUIDailyRewardDialog();
	}
	
	/**
	 * 限时优惠button
	 */
	
	public static GameObject GetUILimitedTimeOfferButton() {
		// Returns the prefab for the limited-time offer button.
		return UIPrefabContainer.GetUILimitedTimeOfferButton();
	}
	
	/**
	 * 限时优惠Dialog
	 */
	
	public static GameObject GetUILimitedTimeOfferDialog() {
		// Returns the prefab for the limited-time offer dialog.
		return UIPrefabContainer.GetUILimitedTimeOfferDialog();
	}
	
	public static GameObject GetUIDriverName()
	{
		return UIPrefabContainer.GetUIDriverName();
	}
	
	public static GameObject GetUIDriverBlood()
	{
		return UIPrefabContainer.GetUIDriverBlood();
	}

    /// <summary>
    /// Returns the buy-now prefab priced in gems; the next getter returns the coin-priced one.
    /// </summary>
    public static GameObject GetUIPropBuyNowGem()
	{
		return UIPrefabContainer.GetUIPropBuyNowGem();
	}
	
    public static GameObject GetUIPropBuyNowCoin()
	{
		return UIPrefabContainer.GetUIPropBuyNowCoin();
	}
	
	public static GameObject GetUIPropLock()
	{
		return UIPrefabContainer.GetUIPropLock();
	}

    public static GameObject GetUIPropName()
	{
		return UIPrefabContainer.GetUIPropName();
	}

	public static GameObject GetUISettlement()
	{
		return UIPrefabContainer.GetUISettlement();
	}
	
	public static GameObject GetUILossSettlement()
	{
		return UIPrefabContainer.GetUILossSettlement();
	}
	
	public static GameObject GetUIShop()
	{
		return UIPrefabContainer.GetUIShop();
	}

	public static GameObject GetUIMoreGameHint () {
		return UIPrefabContainer.GetUIMoreGameHint();
	}
	
	//effect
	public static GameObject GetEffectCarDamaged()
	{
		if(EffectCarDamaged == null)
		{
			// The car-damaged effect is loaded from "Effect/Damaged"; the field name and the asset
			// name differ.
			EffectCarDamaged = (GameObject)Resources.Load(Effect + "Damaged");
		}
		return EffectCarDamaged;
	}

	public static GameObject GetEffectExplosion()
	{
		if(EffectExplosion == null)
		{
			EffectExplosion = (GameObject)Resources.Load(Effect + "Explosion");
		}
		return EffectExplosion;
	}
	public static GameObject GetEffectSpeedUp()
	{
		if(EffectSpeedUp == null)
		{
			EffectSpeedUp = (GameObject)Resources.Load(Effect + "SpeedUp");
		}
		return EffectSpeedUp;
	}
	/// <summary>
	/// Returns the invincibility effect for a one-based car type. For example, carType 2 loads
	/// "Effect/CarInvincible2" into slot 1. Valid values are 1 to 14, the same range as
	/// GetCarPrefab.
	/// </summary>
	public static GameObject GetEffectInvinsible(int carType)
	{
		if(EffectInvinsibles == null)
		{
			EffectInvinsibles = new GameObject[14];
		}
		// The car-type index is computed three times in this method, so any change to the indexing
		// must be made in all three places.
		if(EffectInvinsibles[carType - 1] == null)
		{
			EffectInvinsibles[carType - 1] = (GameObject)Resources.Load(Effect + "CarInvincible" + carType);
		}
		return EffectInvinsibles[carType - 1];
	}
	public static GameObject GetEffectCollision()
	{
		if(EffectCollision == null)
		{
			EffectCollision = (GameObject)Resources.Load(Effect + "Collision");
		}
		return EffectCollision;
	}
	public static GameObject GetEffectSawSpark()
	{
		if(EffectSawSpark == null)
		{
			EffectSawSpark = (GameObject)Resources.Load(Effect + "SawSpark");
		}
		return EffectSawSpark;
	}
	public static GameObject GetEffectShadowProject()
	{
		if(EffectShadowProjector == null)
		{
			// The shadow projector asset is loaded from "Effect/ShadowProjector", while the
			// getter's name ends in "Project".
			EffectShadowProjector = (GameObject)Resources.Load(Effect + "ShadowProjector");
		}
		return EffectShadowProjector;
	}
	public static GameObject GetEffectWheel()
	{
		if(EffectWheel == null)
		{
			EffectWheel = (GameObject)Resources.Load(Effect + "EffectWheel");
		}
		return EffectWheel;
	}
	public static GameObject GetEffectDiamond()
	{
		if(EffectDiamond_effect_02 == null)
		{
			// The diamond effect is loaded under its full asset name, "Diamond_effect_02".
			EffectDiamond_effect_02 = (GameObject)Resources.Load(Effect + "Diamond_effect_02");
		}
		return EffectDiamond_effect_02;
	}
	public static GameObject GetEffectSkidSmokeSimple()
	{
		if(EffectSkidSmokeSimple == null)
		{
			EffectSkidSmokeSimple = (GameObject)Resources.Load(Effect + "EffectSkidSmokeSimple");
		}
		return EffectSkidSmokeSimple;
	}
	
	/// <summary>
	/// Returns the first light prefab for a scene. The scene index comes before the asset name in
	/// the path, so sceneIndex 2 loads "Effect/2SceneLight0". Indexes outside 0 to 4 throw
	/// IndexOutOfRangeException.
	/// </summary>
	public static GameObject GetSceneLight0(int sceneIndex)
	{
		if(SceneLight0 == null)
		{
			SceneLight0 = new GameObject[5];
		}
		if(SceneLight0[sceneIndex] == null)
		{
			SceneLight0[sceneIndex] = (GameObject)Resources.Load(Effect + sceneIndex + "SceneLight0");
		}
		
		return SceneLight0[sceneIndex];
	}
	
	/// <summary>
	/// Works the same as GetSceneLight0 but uses the suffix "SceneLight1" and its own 5-slot cache.
	/// </summary>
	public static GameObject GetSceneLight1(int sceneIndex)
	{
		if(SceneLight1 == null)
		{
			SceneLight1 = new GameObject[5];
		}
		if(SceneLight1[sceneIndex] == null)
		{
			SceneLight1[sceneIndex] = (GameObject)Resources.Load(Effect + sceneIndex + "SceneLight1");
		}
		
		return SceneLight1[sceneIndex];
	}
	
	
	/// <summary>
	/// The path suffix is "SceneSunFlare" with a capital F, even though the field is named
	/// SceneSunflare.
	/// </summary>
	public static GameObject GetSceneSunflare(int sceneIndex)
	{
		if(SceneSunflare == null)
		{
			SceneSunflare = new GameObject[5];
		}
		if(SceneSunflare[sceneIndex] == null)
		{
			SceneSunflare[sceneIndex] = (GameObject)Resources.Load(Effect + sceneIndex + "SceneSunFlare");
		}
		
		return SceneSunflare[sceneIndex];
	}
	
	/// <summary>
	/// Works the same as the other per-scene getters and uses the suffix "SceneNotImportant".
	/// </summary>
	public static GameObject GetSceneNotImportant(int sceneIndex)
	{
		if(SceneNotImportant == null)
		{
			SceneNotImportant = new GameObject[5];
		}
		if(SceneNotImportant[sceneIndex] == null)
		{
			SceneNotImportant[sceneIndex] = (GameObject)Resources.Load(Effect + sceneIndex + "SceneNotImportant");
		}
		
		return SceneNotImportant[sceneIndex];
	}
	
	/**
	 * 获取场景的Light map
	 */
	public static Texture2D GetSceneLightmap(int sceneIndex, int no)
	{
		string path = null;
		// The number is shifted to match the one-based asset names. For example, sceneIndex 1 and
		// no 0 give "Lightmap/L_racing_1".
		no = no + 1;
		switch(sceneIndex)
		{
		// Scene index 0 to 4 selects the desert, racing, xiaochangjing, turbo or hill lightmap
		// prefix. Any other scene index leaves path null.
		case 0:
			path = Lightmap + "L_desert_" + no;
			break;
		case 1:
			path = Lightmap + "L_racing_" + no;
			break;
		case 2:
			path = Lightmap + "L_xiaochangjing_" + no;
			break;
		case 3:
			path = Lightmap + "L_turbo_" + no;
			break;
		case 4:
			path = Lightmap + "L_hill_" + no;
			break;
		}
		// The result is cast to Texture2D, so an asset of another type at this path throws
		// InvalidCastException.
		return (Texture2D)Resources.Load(path);
	}
	
	
	public static Texture2D GetSkybox(int index)
	{
		// The index is appended after the fixed "_0". For example, index 3 gives
		// "Effect/SkyBoxTexture/skybox_03", while index 12 gives "skybox_012", so only 0 to 9
		// produce two-digit names.
		string path = Skybox + "skybox_0" + index;
		return (Texture2D)Resources.Load(path);
	}
	
	public static Cubemap GetGarageCubemap()
	{
		// Loads the garage cubemap from "Effect/garagecubemap" on each call; nothing is stored
		// between calls.
		return (Cubemap)Resources.Load(Effect + "garagecubemap");
	}
}
