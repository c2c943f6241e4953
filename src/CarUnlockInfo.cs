/*
 * Fills the garage lock and unlock panels. SetLock writes the required level and the coin and gem
 * prices, and passes the level to the UnlockLevelSender on the level label's parent. SetUnlock
 * picks the currency icon and price and changes which purchase dialog the unlock button asks for.
 */
using UnityEngine;

public class CarUnlockInfo : MonoBehaviour
{
    public UILabel unlockCoinNumberUILabel;
    public UILabel lockCoinNumberUILabel;
    public UILabel lockLevelUILabel;
    public UILabel lockbuynowGemUILabel;
    public UISprite unlockPurchaseType;

    public ButtonClickMsg unlockButton;


    public void SetLock(int lockLevel, int coinNumber, int buynowGem)
    {
        lockLevelUILabel.text = lockLevel.ToString();
        lockLevelUILabel.transform.parent.GetComponent<UnlockLevelSender>().unlockLevel = lockLevel;
        lockCoinNumberUILabel.text = coinNumber.ToString();
        lockbuynowGemUILabel.text = buynowGem.ToString();
    }

    public void SetUnlock(int type, int value)
    {
        // Type 1 means coin. Any other value is treated as gem, for both the icon and the button
        // message.
        string sPurchaseType = (type == 1) ? @"UI_tubiao_jinbi" : @"UI_tubiao_baoshi";
        unlockPurchaseType.spriteName = sPurchaseType;
        unlockCoinNumberUILabel.text = value.ToString();
        ButtonClickMsg.ButtonType buttonType = (type == 1) ? ButtonClickMsg.ButtonType.ShowPurchaseCarWithCoinDialog : ButtonClickMsg.ButtonType.ShowPurchaseCarWithGemDialog;
        unlockButton.buttonType = buttonType;  
    }
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
