using UnityEngine;

/// <summary>
/// The buy panel of a prop of the list: with coins or gems once the player has the prop's level,
/// else with gems at once beside the level it needs. ShowOut takes it away.
/// </summary>
public class PropProperty : MonoBehaviour
{
    private GameObject mPanel;

    public int GetPropType()
    {
        return GetComponent<MainSelectCar>().propType;
    }

    public void Show()
    {
        UIMsgBridge.GetMainScreen().carSelection.hideAllPropBuyExcept(this);
        ShowOut();
        int type = GetPropType();
        int level = PropInfo.getPropUnlockPlayerLevel(type);
        bool reached = GlobalManager.getPlayerLevel() >= level;
        mPanel = NGUITools.AddChild(gameObject, reached ? PrefabSources.GetUIPropBuyNowCoin() : PrefabSources.GetUIPropBuyNowGem());
        CoinPrice price = mPanel.GetComponent<CoinPrice>();
        price.setPrice(PropInfo.getPropPearlPrice(type));
        if (reached)
        {
            price.setCoinPrice(PropInfo.getPropCoinPrice(type));
        }
        else
        {
            price.setUnlockLevel(level);
        }
    }

    public void ShowOut()
    {
        if (mPanel != null)
        {
            mPanel.SetActiveRecursively(false);
            Destroy(mPanel);
            mPanel = null;
        }
    }
}
