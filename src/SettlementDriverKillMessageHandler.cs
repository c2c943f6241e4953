/*
 * Counts kills for one driver: the label's text at construction is taken as the driver's name, and
 * each slain message naming that killer replaces the text with the running count.
 */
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
			string killer = message.str1;
			if(killer == null) {
				return false;
			}
			if(killer.Equals(mName)) {
				mNumber++;
				mLabel.text = "" + mNumber;
				return true;
			}
		}
		
		return false;
	}
}
