using UnityEngine;

public class SettlementDriverKillMessageHandler : MessageHandler {

	private UILabel mLabel;
	
	private int mNumber;
	
	public SettlementDriverKillMessageHandler (UILabel label) 
	{
		mLabel = label;
	}


	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_UpdateSlainInfo) {
			string name = message.str1;
			if(name == null) {
				return false;
			}
			if(name.Equals(mLabel.text)) {
				mNumber++;
				mLabel.text = "" + mNumber;
				return true;
			}
		}
		
		return false;
	}
}
