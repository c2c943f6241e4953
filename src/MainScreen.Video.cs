using UnityEngine;

public partial class MainScreen
{
    /// <summary>Shows the notice of a paid reward video.</summary>
    void ShowVideoRewardCompleted()
    {
        videoRewardCompleted.SetActiveRecursively(true);
    }
}
