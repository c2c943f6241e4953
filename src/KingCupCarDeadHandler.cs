/*
 * On each slain-car message, passes the slain driver's name from str2 to the KingCup's CheckDrop.
 */
using UnityEngine;

public class KingCupCarDeadHandler : MessageHandler {

	private KingCup mKingCup;

	public KingCupCarDeadHandler(KingCup kingCup) {
		mKingCup = kingCup;
	}
	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_UpdateSlainInfo) {
			mKingCup.CheckDrop(message.str2);
		}
		
		return false;
	}
}
