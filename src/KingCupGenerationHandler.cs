/*
 * Keeps a KingCupController in step with the king cup. On generation it stores the KingCup from
 * obj1, points the controller at its trigger and destination, and shows the pre state. On a state
 * change it shows the pre or trigger view according to value1.
 */
using UnityEngine;

public class KingCupGenerationHandler : MessageHandler {

	private KingCup mKingCup;
	
	private KingCupController mKingCupController;
	
	public KingCupGenerationHandler(KingCupController kingCupController) {
		mKingCupController = kingCupController;
	}
	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_KingCupGenerated) {
			// obj1 must hold a KingCup, or this cast throws.
			mKingCup = (KingCup) message.obj1;
			mKingCupController.setKingCupTransform(mKingCup.trigger.transform);
			mKingCupController.setDestination(mKingCup.getKingCupInfo().mDestination);
			mKingCupController.showPre();
		} else if(message.what == Message.Msg_KingCupChangeState) {
			int state = message.value1;
			if(state == KingCup.StatePre) {
				mKingCupController.showPre();
			}else if(state == KingCup.StateTrigger) {
				mKingCupController.showTrigger();
			}
		}
		return false;
	}
}
