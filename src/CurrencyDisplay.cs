using UnityEngine;

/// <summary>
/// The coin and gem labels of a screen: they show the player's money and follow it through
/// UpdateCoin and UpdatePearl while the screen lives.
/// </summary>
public class CurrencyDisplay : MonoBehaviour
{
    public UILabel[] coins;
    public UILabel[] gems;

    private MessageHandler mUpdateCoin;
    private MessageHandler mUpdatePearl;

    void Start()
    {
        foreach (UILabel label in coins)
        {
            label.text = "" + GlobalManager.getCoin();
        }
        foreach (UILabel label in gems)
        {
            label.text = "" + GlobalManager.getGem();
        }
        mUpdateCoin = new UpdateCoin(coins);
        mUpdatePearl = new UpdatePearl(gems);
    }

    void OnDestroy()
    {
        if (mUpdateCoin != null)
        {
            mUpdateCoin.remove();
            mUpdatePearl.remove();
        }
    }
}
