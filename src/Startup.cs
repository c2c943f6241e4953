using UnityEngine;

/// <summary>
/// The game's first component, the one the first scene holds. It initialises the game's data
/// once, holds the ad plug-in's receiver (VideoAdReceiver), stays through level loads and brings
/// up the screen of each loaded level: the main screen at level 0, the match screen at an arena's
/// level (its Unity scene index plus one).
/// </summary>
public class Startup : MonoBehaviour
{
    public const string MainScreenLayout = "Scene/Main";
    public const string MatchScreenLayout = "Scene/Match";

    void Awake()
    {
        GlobalManager.init();
        LevelData.Init();
        PrefabSources.Init();
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<VideoAdReceiver>();
    }

    void Start()
    {
        OnLevelWasLoaded(Application.loadedLevel);
    }

    void OnLevelWasLoaded(int level)
    {
        // The level load destroyed the pooled shells.
        Pools.clear();
        if (level == 0)
        {
            Instantiate(Resources.Load(MainScreenLayout));
            return;
        }
        GameData.Reset();
        LevelTaskData.Reset();
        Instantiate(Resources.Load(MatchScreenLayout));
    }
}
