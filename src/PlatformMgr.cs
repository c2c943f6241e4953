using UnityEngine;

public static class PlatformMgr
{
    /// <summary>The Android back key, which Unity reports as Escape, went down this frame.</summary>
    public static bool IsKeyBackDown()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
