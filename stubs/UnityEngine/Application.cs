// Stand-in for Unity 4's engine API: Application, Screen, SystemInfo, Debug and Random.
using System;

namespace UnityEngine
{
    public sealed partial class Application
    {
        internal static int s_LoadedLevel;

        /// <summary>
        /// In this stub platform always starts as WindowsPlayer and can be set, unlike Unity, where
        /// it is read-only and reports the platform the game runs on.
        /// </summary>
        public static RuntimePlatform platform { get; set; }
        public static int targetFrameRate { get; set; }
        public static int loadedLevel { get { return s_LoadedLevel; } }

        static Application() { platform = RuntimePlatform.WindowsPlayer; targetFrameRate = -1; }

        public static void LoadLevel(int index) { Engine.s_PendingLevel = index; }

        public static void Quit() { EngineHost.QuitRequested = true; }
    }

    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        Android = 11,
    }

    public sealed partial class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static float dpi { get; private set; }
        public static int sleepTimeout { get; set; }

        /// <summary>
        /// The screen is fixed at 800 by 480 at 160 dpi here, unlike Unity, which reports the
        /// device's real screen.
        /// </summary>
        static Screen() { width = 800; height = 480; dpi = 160f; sleepTimeout = SleepTimeout.SystemSetting; }
    }

    public sealed partial class SleepTimeout
    {
        public const int SystemSetting = -2;
    }

    public sealed partial class SystemInfo
    {
        /// <summary>
        /// Always 1024 here, whatever the machine has, unlike Unity, which reports the device's
        /// memory.
        /// </summary>
        public static int systemMemorySize { get { return 1024; } }
    }

    public sealed partial class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public sealed partial class Random
    {
        static System.Random s_Random = new System.Random();
        static int s_Seed;

        public static int seed
        {
            get { return s_Seed; }
            set { s_Seed = value; s_Random = new System.Random(value); }
        }

        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return min >= max ? min : s_Random.Next(min, max); }
        public static float RandomRange(float min, float max) { return Range(min, max); }
    }
}
