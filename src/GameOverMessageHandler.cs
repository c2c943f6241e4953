/*
 * Forwards game-over messages to the GameScreen, with whether value1 equals the success state, and
 * forwards close-full-screen messages to its completion callback.
 */
using UnityEngine;

public class GameOverMessageHandler : MessageHandler {
	
	GameScreen mGameScreen;
	
	public GameOverMessageHandler(GameScreen gameScreen) {
		mGameScreen = gameScreen;
	}
	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_GameOver) {
			mGameScreen.Handle(message.value1 == DeathMode.Success_State);
		} else if(message.what == Message.Msg_CloseFullScreenSmall) {
			mGameScreen.CloseFullScreenSmallCompleted();
		}
		return false;
	}
}
