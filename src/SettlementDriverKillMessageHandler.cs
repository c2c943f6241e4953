using UnityEngine;

public class SettlementDriverKillMessageHandler : MessageHandler {

	private UILabel mLabel;
	
	private string mName;
	
	private int mNumber;
	
	public SettlementDriverKillMessageHandler (UILabel label) 
	{
		mLabel = label;
		mName = label.text;
	}


	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_UpdateSlainInfo) {
			string name = message.str1;
			if(name == null) {
				return false;
			}
			if(name.Equals(mName)) {
				mNumber++;
				mLabel.text = "" + mNumber;
				return true;
			}
		}
		
		return false;
	}
}
