/*
 * On the guide-kill-finish message, tells the assigned AICarsSetup to finish the guided kill and
 * returns true.
 */
using UnityEngine;

public class GuideKillFinishRecoverCars : MessageHandler {

	public AICarsSetup aiCarsSetup { get; set; }


	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_GuideKillCarFinish) {
			aiCarsSetup.FinishGuideKill();
			return true;
		}
		
		return false;
	}
}
