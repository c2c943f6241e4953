using UnityEngine;

/// <summary>
/// Holds the player level a locked car or prop needs; its UnlockLevel click sends the player to
/// the levels to reach it.
/// </summary>
public class UnlockLevelSender : MonoBehaviour
{
    public int unlockLevel;
}
