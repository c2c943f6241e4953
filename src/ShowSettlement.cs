using TelraLia;
using UnityEngine;

/// <summary>
/// The settlement shown at a match's end, won or lost: the rank, the rewards and the score
/// (a race shows its time). While it is up, a kill by the driver named on its kills label is
/// counted there (SettlementDriverKillMessageHandler).
/// </summary>
public class ShowSettlement : MonoBehaviour
{
    public UILabel rank;
    public UILabel rankExp;
    public UILabel kills;
    public UILabel killBonus;
    public UILabel gems;
    public UILabel coins;
    public UILabel exp;
    public UILabel score;

    private SettlementDriverKillMessageHandler mKillMessageHandler;

    public void updateUI(bool success, int gems, int rank, int rankExp, int kills, int killBonus, int coins, int exp, int score)
    {
        this.rank.text = StringUtils.GetCachedString(rank) + DocumentData.UI_GAME_PlayerRankWord[rank - 1];
        this.rankExp.text = StringUtils.GetCachedString(rankExp);
        this.kills.text = StringUtils.GetCachedString(kills);
        this.killBonus.text = StringUtils.GetCachedString(killBonus);
        this.gems.text = StringUtils.GetCachedString(gems);
        this.coins.text = StringUtils.GetCachedString(coins);
        this.exp.text = StringUtils.GetCachedString(exp);
        if (LevelData.IsTimeFormat(GlobalManager.getModeIndex()))
        {
            this.score.text = StringUtils.ConverToTime((int)Mode.INSTANCE.timer);
        }
        else
        {
            this.score.text = StringUtils.GetCachedString(score);
        }
    }

    void Start()
    {
        mKillMessageHandler = new SettlementDriverKillMessageHandler(kills);
    }

    void OnDestroy()
    {
        if (mKillMessageHandler != null)
        {
            mKillMessageHandler.remove();
        }
    }
}
