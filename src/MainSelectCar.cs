using UnityEngine;

/// <summary>
/// One prop of the garage's prop list: its name, a lock with the level it needs until it is
/// bought, and the equipped mark on the player's prop. UpdateUnlockProp calls update when the prop
/// is bought and Unlock when it is equipped.
/// </summary>
public class MainSelectCar : MonoBehaviour
{
    public int propType;
    public GameObject equipped;

    private GameObject mLock;
    private UpdateUnlockProp mUpdateUnlockProp;

    void Start()
    {
        GameObject propName = NGUITools.AddChild(gameObject, PrefabSources.GetUIPropName());
        propName.GetComponent<UILabel>().text = PropInfo.GetPropName(propType);
        update();
        mUpdateUnlockProp = new UpdateUnlockProp(this);
    }

    void OnDestroy()
    {
        if (mUpdateUnlockProp != null)
        {
            mUpdateUnlockProp.remove();
        }
    }

    public void update()
    {
        bool owned = GlobalManager.getPropState(propType);
        if (!owned && mLock == null)
        {
            mLock = NGUITools.AddChild(gameObject, PrefabSources.GetUIPropLock());
            mLock.GetComponent<CoinPrice>().setUnlockLevel(PropInfo.getPropUnlockPlayerLevel(propType));
        }
        else if (owned && mLock != null)
        {
            Destroy(mLock);
            mLock = null;
        }
        if (GlobalManager.getPlayerCarSetupProperties().decorationType == propType)
        {
            equipped.transform.parent = transform;
            equipped.transform.localPosition = Vector3.zero;
            equipped.SetActiveRecursively(true);
        }
    }

    /// <summary>Equips the prop: saves it as the player's and arms the shown car with it.</summary>
    public void Unlock()
    {
        PersistenceHelper.SavePropType(propType);
        MainUIController.Start_PropIndex = propType - 1;
        UIMsgBridge.GetMainScreen().carSelection.changeProp();
        update();
    }
}
