// Stand-in for NGUI 3's UIRoot: the top of a UI hierarchy, laid out for a fixed virtual screen height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 640;

    /// <summary>Height of the virtual screen the UI is laid out in.</summary>
    public int activeHeight
    {
        get { return manualHeight; }
    }
}
