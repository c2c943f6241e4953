/*
 * Updates scores in GameData. Add and set messages change the score of the driver named in str1.
 * In death mode each slain message gives the killer 400 points and also counts a kill when the
 * killer is the player. Messages without str1 are ignored.
 */
using UnityEngine;

public class ScoreMessageTotalDeathModeHandler : MessageHandler {
	
	public ScoreMessageTotalDeathModeHandler () 
	{
	}

	
	public override bool handle (Message message)
	{
		if(message.str1 == null) {
			return false;
		}
		
		if(message.what == Message.Msg_AddScore) {
			GameData.addScoreNumber(message.str1, message.value1);
		} else if(message.what == Message.Msg_UpdateScore) {
			GameData.setScoreNumber(message.str1, message.value1);
		} else if(message.what == Message.Msg_UpdateSlainInfo) {
			
			int mode = GlobalManager.getModeIndex();
			
			string killer = message.str1;
			
			// 死亡竞赛
			if(mode == Mode.Mode_Death && message.what == Message.Msg_UpdateSlainInfo) {
				GameData.addScoreNumber(killer, 400);
				
				if(killer.Equals(CarInfos.getPlayerDriverName())) {
					GameData.addKillCount();
				}
				
				return true;
			}			
		}
	
		return false;
	}
}
