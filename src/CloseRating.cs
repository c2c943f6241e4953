/// <summary>
/// Put beside the game screen with the rate prompt. Its button (CloseRate, which Rate also sends)
/// closes the prompt and goes on to the settlement.
/// </summary>
public class CloseRating : UIMsgProcessor
{
    public GameScreen gameScreen;

    public override void process()
    {
        Destroy(this);
        gameScreen.CloseRateCompleted();
    }
}
