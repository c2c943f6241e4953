using UnityEngine;

/// <summary>
/// The kingdom mode's markers: brings in the king's cup (KingCupContainer) where this object
/// stands, then, through KingCupGenerationHandler, keeps a marker on the cup, Pre while it only
/// shows and Trigger once it can be taken or is carried, and a marker on its destination. In the
/// other modes it puts itself away.
/// </summary>
public class KingCupController : MonoBehaviour
{
    public GameObject pre;
    public GameObject trigger;
    public Transform destination;

    private Transform mKingCupTransform;
    private KingCupGenerationHandler mKingCupGenerationHandler;

    void Start()
    {
        if (GlobalManager.getModeIndex() != Mode.Mode_Cup)
        {
            gameObject.SetActiveRecursively(false);
            return;
        }
        pre.SetActiveRecursively(false);
        trigger.SetActiveRecursively(false);
        mKingCupGenerationHandler = new KingCupGenerationHandler(this);
        Instantiate(PrefabSources.GetKingCupContainer(), transform.position, Quaternion.identity);
    }

    void OnDestroy()
    {
        if (mKingCupGenerationHandler != null)
        {
            mKingCupGenerationHandler.remove();
        }
    }

    void Update()
    {
        if (mKingCupTransform != null)
        {
            Vector3 position = mKingCupTransform.position;
            pre.transform.position = position;
            trigger.transform.position = position;
        }
    }

    public void setKingCupTransform(Transform kingCup)
    {
        mKingCupTransform = kingCup;
    }

    public void setDestination(Vector3 position)
    {
        destination.position = position;
    }

    public void showPre()
    {
        trigger.SetActiveRecursively(false);
        pre.SetActiveRecursively(true);
    }

    public void showTrigger()
    {
        pre.SetActiveRecursively(false);
        trigger.SetActiveRecursively(true);
    }
}
