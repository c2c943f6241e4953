/*
 * Writes a price, a coin price and an unlock level into its labels. The level is also passed to an
 * UnlockLevelSender among the children.
 */
using UnityEngine;

public class CoinPrice : MonoBehaviour {

	public UILabel priceLabel;
	public UILabel UnlockInfo;
	public UILabel coinLabel;

	public void setPrice(int price){
	    priceLabel.text = price.ToString();
	}

    public void setCoinPrice(int price)
    {
        coinLabel.text = price.ToString();
    }

	public void setUnlockLevel(int level){
		// When UnlockInfo is unset, the sender is not updated either.
		if(UnlockInfo != null) {
			GetComponentInChildren<UnlockLevelSender>().unlockLevel = level;
			UnlockInfo.text = ("Lv. "+level);
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
