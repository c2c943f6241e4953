using UnityEngine;

public class GameOverMessageHandler : MessageHandler {
	
	GameScreen mGameOverMessage;
	
	public GameOverMessageHandler(GameScreen gameOverMessage) {
		mGameOverMessage = gameOverMessage;
	}
	
	public override bool handle (Message message)
	{
		if(message.what == Message.Msg_GameOver) {
			mGameOverMessage.Handle(message.value1 == 1);
		} else if(message.what == Message.Msg_CloseFullScreenSmall) {
			mGameOverMessage.CloseFullScreenSmallCompleted();
		}
		return false;
	}
}
