using UnityEngine;

/// <summary>
/// A listener UIMsgBridge hands the clicks of its buttonType to, with the clicked object as sender.
/// </summary>
public abstract class UIMsgProcessor : MonoBehaviour
{
    public ButtonClickMsg.ButtonType buttonType;

    [HideInInspector]
    public GameObject sender;

    public abstract void process();
}
