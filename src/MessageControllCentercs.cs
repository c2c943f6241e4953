/*
 * Single shared dispatcher: each MessageHandler registers itself when constructed, and sendMessage
 * hands every message to every registered handler in registration order, ignoring their return
 * values.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageControllCentercs {
	
	private List<MessageHandler> mHandlers;
	
	private static MessageControllCentercs sMessageControllCentercs;
	
	private MessageControllCentercs() {
		mHandlers = new List<MessageHandler>();
	}
	
	public static MessageControllCentercs getInstance() {
		if(sMessageControllCentercs == null) {
			sMessageControllCentercs = new MessageControllCentercs();
		}
		return sMessageControllCentercs;
	}
	
	public void sendMessage(Message message) {
		// Iterates over a copy, so a handler may add or remove handlers during delivery.
		foreach(MessageHandler handler in mHandlers.ToArray()) {
			handler.handle(message);
		}
	}
	
	public void addHanlder(MessageHandler handler) {
		mHandlers.Add(handler);
	}
	
	public void removeHandler(MessageHandler handler) {
		mHandlers.Remove(handler);
	}
	
}
