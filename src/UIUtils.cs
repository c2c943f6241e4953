/*
 * Maps integer game states to the sprite and image names the UI shows. It covers trophies,
 * countdown steps, level-selection portraits and decorations per mode and scene, mode badges and
 * backgrounds, map images, settlement ranks and task results. Every method is a stateless static
 * lookup that starts from null and picks one constant. Inputs outside a method's cases either fall
 * back to a default name or return null, and which of the two happens differs per method. Public
 * constants are read directly by other classes, such as the weapon icons used by WeaponController.
 */
using UnityEngine;

public class UIUtils {

	private const string LevelSelection_Tropy_No1 = "jiangbei_0";
	private const string LevelSelection_Tropy_No2 = "jiangbei_1";
	private const string LevelSelection_Tropy_No3 = "jiangbei_2";
	//scene_portrait													
	private static readonly string[] LevelSelection_Scene0_Sprite = {"desert", "desert_2", "desert_3"}; //scene portrait
	private static readonly string[] LevelSelection_Scene1_Sprite = {"racing", "racing_2", "racing_3"}; //scene portrait
	private static readonly string[] LevelSelection_Scene2_Sprite = {"xiaochangjing", "xiaochangjing_2", "xiaochangjing_3"}; //scene portrait
	private static readonly string[] LevelSelection_Scene3_Sprite = {"turbo", "turbo_2", "turbo_3"}; //scene portrait
	private static readonly string[] LevelSelection_Scene4_Sprite = {"hill", "hill_2", "hill_3"}; //scene portrait

	/// <summary>
	/// Three frame names in descending suffix order. The middle entry is the same name as
	/// LevelSelection_Mode_DeathSprite, the still portrait used for mode 3.
	/// </summary>
	public static readonly string[] LevelSelection_DeathModeAnimation = {"kulou_2","kulou_1","kulou_0"};
	private const string LevelSelection_Mode_DeathSprite = "kulou_1";
	public const string ModeDeathSuccess = "WIN_chenggong";
	
	private const string LevelSelection_TopBottomDecrationSprite_Racing = "guanqiaxuanze_di_jingsu";
	private const string LevelSelection_TopBottomDecrationSprite_Combat = "guanqiaxuanze_di_sidou";
	private const string LevelSelection_TopBottomDecrationSprite_Kindom = "guanqiaxuanze_di_guowang";
	
	
	//-----------GuideUI-------------
	public const string Guide_Circle = "jiaocheng_0";
	public const string Guide_Triangle = "sanjiao";
	//-------------Mode-------------
	private const string Mode_RacingSprite = "jingsumoshi";
	private const string Mode_CombatSprite = "sidoumoshi";
	private const string Mode_KindomSprite = "guowangmoshi";
	
	//-----------Settle UI------------
	private const string Settle_Rank1BG = "UI_di1_01";
	/// <summary>
	/// GetRankBG maps ranks 4 to 6 to Settle_Rank4BG, which holds the same name as Settle_Rank3BG,
	/// so ranks 3 to 6 show one background.
	/// </summary>
	private const string Settle_Rank2BG = "UI_di2_01";
	private const string Settle_Rank3BG = "UI_di3_01";
	private const string Settle_Rank4BG = "UI_di3_01";
	
	private const string Settle_Rank1 = "UI_di1";
	private const string Settle_Rank2 = "UI_di2";
	private const string Settle_Rank3 = "UI_di3";
	private const string Settle_Rank4 = "UI_di4";
	private const string Settle_Rank5 = "UI_di5";
	private const string Settle_Rank6 = "UI_di6";
	
	private const string Settle_LevelTaskFail = "renwu_2";
	private const string Settle_LevelTaskCompleted = "renwu";

	//------------Purchase UI-----------
	public const string Purchase_Coin = "UI_tubiao_jinbi";
	public const string Purchase_Gem = "UI_tubiao_baoshi";

	//Launch weapon UI------------
	public const string LaunchWeaponUI_TrackRocket = "1_0000_genzongdan";
	public const string LaunchWeaponUI_ExplosionsSelf = "1_0001_zibao";
	public const string LaunchWeaponUI_Bomb = "1_0002_paoshe";
	public const string LaunchWeaponUI_No2 = "1_0003_jiasu";
	public const string LaunchWeaponUI_Invincible = "1_0004_hudun";
	public const string LaunchWeaponUI_Rocket = "1_0005_zhixianfeidan";

	//scene Map Image
	public const string MapUI_Desert = "UI_ditu_desert";
	public const string MapUI_Hill = "UI_ditu_hill";
	public const string MapUI_Race = "UI_ditu_racing";
	public const string MapUI_Turbo = "UI_ditu_turbo";
	public const string MapUI_Circular = "UI_ditu_xiaochangjing";
	//Start Count
	private const string StartCount1 = "StartCount1";
	private const string StartCount2 = "StartCount2";
	private const string StartCount3 = "StartCount3";
	private const string StartCount4 = "StartCount4";
	private const string StartCount5 = "StartCount5";
	private const string StartCount6 = "StartCount6";
	private const string StartCount7 = "StartCount7";
	private const string StartCount8 = "StartCount8";
	private const string StartCountGO = "StartCountGO";

	//------------Video ADs------------
	public const string VideoRewardCoinAvailable = "videoRewardCoinAvailable";
	public const string VideoRewardCoinUnavailable = "videoRewardCoinUnavailable";
	public const string VideoRewardGemAvailable = "videoRewardGemAvailable";
	public const string VideoRewardGemUnavailable = "videoRewardGemUnavailable";

	private const string GameModeBG_Race = "caozuo_jingsu";
	private const string GameModeBG_Combat = "caozuo_sidou";
	private const string GameModeBG_KingCup = "caozuo_guowang";
	
	/// <summary>
	/// Gets the level selection trophy.
	/// </summary>
	/// <returns>The level selection trophy.</returns>
	/// <param name="no">No.</param>
	public static string getLevelSelectionTrophy(int no) {
		string result = null;
		if(no == 1) {
			result = LevelSelection_Tropy_No1;
		}else if(no == 2) {
			result = LevelSelection_Tropy_No2;
		}else{
			result = LevelSelection_Tropy_No3;
		}
		return result;
	}

	/// <summary>
	/// Gets the start count.
	/// </summary>
	/// <returns>The start count.</returns>
	/// <param name="count">Count.</param>
	public static string GetStartCount(int count) {
		string result = null;
		switch (count) {
		case 8:
			result = StartCount8;
			break;
		case 7:
			result = StartCount7;
			break;
		case 6:
			result = StartCount6;
			break;
		case 5:
			result = StartCount5;
			break;
		case 4:
			result = StartCount4;
			break;
		case 3:
			result = StartCount3;
			break;
		case 2:
			result = StartCount2;
			break;
		case 1:
			result = StartCount1;
			break;
		case 0:
			result = StartCountGO;
			break;
		}

		return result;
	}

	/// <summary>
	/// Mode 3 ignores the scene and always returns the death-mode portrait. For other modes,
	/// Scene.TransforUnityScene picks the portrait array and Scene.SceneDisplayIndex picks the
	/// entry within it. An array choice outside 0 to 4 falls back to LevelSelection_Scene4_Sprite,
	/// while an entry index outside 0 to 2 throws IndexOutOfRangeException.
	/// </summary>
	public static string getLevelSelectionSceneSpriteName(int modeIndex, int sceneIndex) {
		string result = null;
		if(modeIndex == Mode.Mode_Death) {
			result = LevelSelection_Mode_DeathSprite;
		}else {
			int unitySceneIndex = Scene.TransforUnityScene(sceneIndex);//Transform to Unity scene index
			int imageIndex = Scene.SceneDisplayIndex(sceneIndex);
			switch (unitySceneIndex) {
			case 0:
			result = LevelSelection_Scene0_Sprite[imageIndex];
				break;
			case 1:
			result = LevelSelection_Scene1_Sprite[imageIndex];
				break;
			case 2:
			result = LevelSelection_Scene2_Sprite[imageIndex];
				break;
			case 3:
			result = LevelSelection_Scene3_Sprite[imageIndex];
				break;
			case 4:
			result = LevelSelection_Scene4_Sprite[imageIndex];
				break;
			default:
			result = LevelSelection_Scene4_Sprite[imageIndex];
				break;
			}
		}
		
		return result;
	}

	/// <summary>
	/// Mode 2 gives the racing decoration and mode 1 the Kindom one. Modes 0, 3 and every other
	/// value give the combat decoration, so the result is never null.
	/// </summary>
	public static string getLevelSelectionTopBottomDecrationSpriteName(int mode) {
		string result = null;
		switch (mode) {
		case Mode.Mode_Race:
			result = LevelSelection_TopBottomDecrationSprite_Racing;
			break;
		case Mode.Mode_Cup:
			result = LevelSelection_TopBottomDecrationSprite_Kindom;
			break;
		case Mode.Mode_Combat:
			result = LevelSelection_TopBottomDecrationSprite_Combat;
			break;
		default:
			result = LevelSelection_TopBottomDecrationSprite_Combat;
			break;
		}
		
		return result;
	}

	/// <summary>
	/// Mode 3 is listed but maps to the same combat badge as 0 and the default; only modes 2 and 1
	/// get their own badges.
	/// </summary>
	public static string getModeSpriteName(int mode) {
		string result = null;
		switch (mode) {
		case Mode.Mode_Race:
			result = Mode_RacingSprite;
			break;
		case Mode.Mode_Cup:
			result = Mode_KindomSprite;
			break;
		case Mode.Mode_Combat:
			result = Mode_CombatSprite;
			break;
		case Mode.Mode_Death:
			result = Mode_CombatSprite;
			break;
		default:
			result = Mode_CombatSprite;
			break;
		}
		
		return result;
	}

	/// <summary>
	/// Gets the game mode background sprite name.
	/// </summary>
	/// <returns>The game mode background sprite name.</returns>
	/// <param name="mode">Mode.</param>
	public static string GetGameModeBGSpriteName(int mode) {
		string result = null;
		switch (mode) {
		case Mode.Mode_Race:
			result = GameModeBG_Race;
			break;
		case Mode.Mode_Cup:
			result = GameModeBG_KingCup;
			break;
		case Mode.Mode_Combat:
			result = GameModeBG_Combat;
			break;
		default:
			result = GameModeBG_Combat;
			break;
		}
		
		return result;
	}

	/// <summary>
	/// Ranks 1 to 3 get their own background and ranks 4 to 6 share Settle_Rank4BG. Rank 0, 7 or
	/// any other value returns null.
	/// </summary>
	public static string GetRankBG(int rank) {
		string result = null;
		switch (rank) {
		case 1:
			result = Settle_Rank1BG;
			break;
		case 2:
			result = Settle_Rank2BG;
			break;
		case 3:
			result = Settle_Rank3BG;
			break;
		case 4:
		case 5:
		case 6:
			result = Settle_Rank4BG;
			break;
		}
		return result;
	}

	/// <summary>
	/// Expects the value getLevelSelectionSceneSpriteName gets from Scene.TransforUnityScene, not
	/// its raw sceneIndex. Values outside 0 to 4 return null.
	/// </summary>
	public static string GetMapImage(int unitySceneIndex) {
		string result = null;
		switch (unitySceneIndex) {
		case 0: //Desert
			result = MapUI_Desert;
			break;
		case 1: //Race
			result = MapUI_Race;
			break;
		case 2: //Circular
			result = MapUI_Circular;
			break;
		case 3: //Turbo
			result = MapUI_Turbo;
			break;
		case 4: //Hill
			result = MapUI_Hill;
			break;
		}
		return result;
	}

	/// <summary>
	/// Each of places 1 to 6 has its own label; anything else, including 0, returns null.
	/// </summary>
	public static string GetRankValue(int rank) {
		string result = null;
		switch (rank) {
		case 1:
			result = Settle_Rank1;
			break;
		case 2:
			result = Settle_Rank2;
			break;
		case 3:
			result = Settle_Rank3;
			break;
		case 4:
			result = Settle_Rank4;
			break;
		case 5:
			result = Settle_Rank5;
			break;
		case 6:
			result = Settle_Rank6;
			break;
		}
		return result;
	}

	/// <summary>
	/// Picks between the two settlement task icons and never returns null.
	/// </summary>
	public static string GetLevelTaskState(bool completed) {
		if(completed) {
			return Settle_LevelTaskCompleted;
		}else{
			return Settle_LevelTaskFail;
		}
	}
}
