/*
 * Base handler that registers itself with the shared dispatcher when constructed and stays
 * registered until remove is called.
 */
using UnityEngine;

public class MessageHandler {

	public MessageHandler() {
		MessageControllCentercs.getInstance().addHanlder(this);
	}
	public virtual bool handle(Message message) {
		return false;
	}
	public void remove() {
		MessageControllCentercs.getInstance().removeHandler(this);
	}
}
