// Stand-in for NGUI 3's UICamera: the UI camera's shared touch state (hoveredObject2, the second touch, is this project's own addition).
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>The object under the first touch or the mouse.</summary>
    public static GameObject hoveredObject;

    /// <summary>The object under the second touch.</summary>
    public static GameObject hoveredObject2;

    /// <summary>The last UI raycast hit; its collider is null when no widget was hit.</summary>
    public static RaycastHit lastHit;
}
