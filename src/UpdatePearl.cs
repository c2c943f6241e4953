/*
 * On a pearl-update message, writes value1 as text into every label given at construction.
 */
using UnityEngine;

public class UpdatePearl : MessageHandler {
	
	private UILabel[] mAll;
	
	public UpdatePearl(UILabel[] all) {
		mAll = all;
	}
	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_UpdatePearl) {
			foreach(UILabel label in mAll) {
				label.text = "" + message.value1;
			}
		}
		return false;
	}
}
