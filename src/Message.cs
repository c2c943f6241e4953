/*
 * Value type carried through the message hub: `what` picks one of the id constants, and each
 * handler reads the payload fields obj1, value1, str1 and str2 according to that id.
 */
using UnityEngine;

public struct Message {
	// 汽车死亡
	public const int Msg_UpdateSlainInfo = 1;
	
	// 捡了拾金车
	public const int Msg_UpdatePickupCashInfo = 2;
	
	// 游戏结束
	public const int Msg_GameOver = 3;
	// 捡起金冠
	public const int Msg_UpdatePickupKingCup = 4;

    // 增加分数
    public const int Msg_AddScore = 5;
    //玩家捡起武器
    public const int Msg_PlayerPickUpWeapon = 6;
    //隐藏武器
    public const int Msg_HideUIWeapon = 7;
	
	// 生成金冠
	public const int Msg_KingCupGenerated = 8;
	
	// 金冠状态改变
	public const int Msg_KingCupChangeState = 9;		

    //解锁一个道具
    public const int Msg_UnlockProp = 10;

    public const int Msg_UpdateCoin = 11;

    public const int Msg_UpdatePearl = 12;

    public const int Msg_UpdateScore = 13;
    
	// 车辆剧烈变形
	public const int Msg_DrasticCollision = 14;
	
	// 解锁一辆车
	public const int Msg_UnlockCar  = 15;
	
	// 更新道具列表
	public const int Msg_UpdateUnlockProp = 16;
	
	// 关闭大图
	public const int Msg_CloseFullScreenSmall = 17;
	
	// 更新模式竞速圈数
	public const int Msg_UpdateModeRaceCircle = 18;
	
	// 关闭限时优惠
	public const int Msg_CloseLTO = 19;
	
	// 新手杀一辆汽车
	public const int Msg_GuideKillCarFinish = 20;
	
	// 开启新手杀一波汽车
	public const int Msg_GuideKillCarBegin = 21;
	
	// 放置金冠引导
	public const int Msg_GuidePlaceKingCup = 22;
	
	// 看广告
	public const int Msg_VideoCompleted = 23;

	// 看广告
	public const int Msg_VideoReady = 24;
	
	/// <summary>
	/// Handlers compare this with the constants above and do nothing for ids they don't test.
	/// </summary>
	public int what;
	
	public Object obj1;
	
	public int value1;
	
	/// <summary>
	/// For slain messages, handlers read this as the killer's name and str2 as the slain driver;
	/// score messages use it as the driver whose score changes.
	/// </summary>
	public string str1;
	
	// 有的时候需要传两个，故增加
	public string str2;
	
	public override string ToString ()
	{
		return "Message: " + what + "  str1: " + str1 + " str2: " + str2;
	}
	
}
