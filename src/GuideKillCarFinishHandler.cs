/*
 * On the guide-kill-finish message, saves the guide flag as false and tells the GameScreen, which
 * must be assigned first, then returns true.
 */
using UnityEngine;

public class GuideKillCarFinishHandler : MessageHandler {

	public GameScreen gameScreen  { get; set; }

	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_GuideKillCarFinish) {
			GlobalManager.SaveGuideKillCar(false);
			gameScreen.FinishGuideKillCar();
			return true;
		}
		
		return false;
	}
}
