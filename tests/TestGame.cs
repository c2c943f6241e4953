using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the game in a fresh state for one test: no objects, no saved progress, the game's data
/// read anew as at a first start.
/// </summary>
public static class TestGame
{
    public const float FrameTime = 1f / 30f;

    // Static caches that the game fills once from the saved progress.
    private static readonly Type[] Cached = { typeof(LevelData), typeof(CarInfos), typeof(GlobalManager), typeof(MessageControllCentercs) };

    public static void Fresh()
    {
        EngineHost.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".json");
        Restart();
    }

    /// <summary>As the game starts again: the saved progress stays, all else is read anew.</summary>
    public static void Restart()
    {
        EngineHost.Reset();
        EngineHost.PlayerPrefsPath = EngineHost.PlayerPrefsPath;
        Pools.clear();
        // The same draws every run: daily tasks, computer drivers, pickups.
        UnityEngine.Random.seed = 1;
        foreach (Type type in Cached)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (!field.IsInitOnly && !field.IsLiteral && !field.FieldType.IsValueType)
                {
                    field.SetValue(null, null);
                }
            }
        }
        // Kept in memory over a start, so cleared as a new process would have them.
        MainUIController.ScreenIndex = MainUIController.MainScreen;
        GuideController.PurchaseStep = GuideController.PurchaseStep1Garage;
        GlobalManager.SetGuideFirstGameStep(0);
        GlobalManager.SetGuideFirstGameState(false);
        GlobalManager.init();
        LevelData.Init();
        PrefabSources.Init();
    }

    /// <summary>Fresh, then the game's start as the host creates it, run for one frame.</summary>
    public static Startup Boot()
    {
        Fresh();
        Startup start = new GameObject("Start").AddComponent<Startup>();
        Run(FrameTime);
        return start;
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.0001f; t += FrameTime)
        {
            EngineHost.Frame(FrameTime);
        }
    }
}
