// Stand-in for Unity 4's engine API: Time (driven by EngineHost.Frame).
using System;

namespace UnityEngine
{
    public sealed partial class Time
    {
        internal static double s_Time;
        internal static double s_RealTime;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;
        internal static bool s_InFixedStep;

        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
        public static float fixedDeltaTime { get; set; }
        public static float timeScale { get; set; }
        public static float realtimeSinceStartup { get { return (float)s_RealTime; } }
        public static int frameCount { get { return s_FrameCount; } }

        static Time() { Reset(); }

        internal static void Reset()
        {
            s_Time = 0;
            s_RealTime = 0;
            s_DeltaTime = 0f;
            s_FrameCount = 0;
            s_InFixedStep = false;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
        }
    }
}
