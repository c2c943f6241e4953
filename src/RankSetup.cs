using UnityEngine;

/// <summary>
/// The match's score panel: the player's score digits (a race shows its laps there), rank with its
/// word, and kills, kept live from GameData by the ScoreMessageTotalHandler it makes. A duel ranks
/// no one: there the scores go to ScoreMessageTotalDeathModeHandler and the panel stays hidden.
/// </summary>
public class RankSetup : MonoBehaviour
{
    public UILabel[] playerScore;
    public UILabel playerRank;
    public UILabel playerRankWord;
    public UILabel playerKill;

    private MessageHandler mScoreMessageHandler;

    void Start()
    {
        if (GlobalManager.getModeIndex() == Mode.Mode_Death)
        {
            mScoreMessageHandler = new ScoreMessageTotalDeathModeHandler();
            SetAllShowState(false);
        }
        else
        {
            mScoreMessageHandler = new ScoreMessageTotalHandler(playerScore, playerRank, playerRankWord, playerKill);
        }
    }

    void OnDestroy()
    {
        if (mScoreMessageHandler != null)
        {
            mScoreMessageHandler.remove();
        }
    }

    public void SetAllShowState(bool show)
    {
        bool visible = show && GlobalManager.getModeIndex() != Mode.Mode_Death;
        for (int i = 0; i != transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            // Shown, the score's digits stay as the score handler left them: only those it writes.
            if (!visible || System.Array.IndexOf(playerScore, child.GetComponent<UILabel>()) < 0)
            {
                child.SetActiveRecursively(visible);
            }
        }
    }
}
