/*
 * On a coin-update message, writes value1 as text into every label given at construction.
 */
using UnityEngine;

public class UpdateCoin : MessageHandler {
	
	private UILabel[] mAll;
	
	public UpdateCoin(UILabel[] all) {
		mAll = all;
	}
	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_UpdateCoin) {
			foreach(UILabel label in mAll) {
				label.text = "" + message.value1;
			}
		}
		return false;
	}
}
