// Stand-in for Unity 4's engine API: Input (state set by the host through EngineHost) and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Input
    {
        static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_PendingDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_PendingUp = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        internal static Vector3 s_MousePosition;
        internal static Vector3 s_Acceleration;

        internal static void SetKey(KeyCode key, bool down)
        {
            if (down && s_Held.Add(key)) s_PendingDown.Add(key);
            else if (!down && s_Held.Remove(key)) s_PendingUp.Add(key);
        }

        internal static void NextFrame()
        {
            HashSet<KeyCode> t = s_Down;
            s_Down = s_PendingDown;
            s_PendingDown = t;
            s_PendingDown.Clear();
            t = s_Up;
            s_Up = s_PendingUp;
            s_PendingUp = t;
            s_PendingUp.Clear();
        }

        internal static void Reset()
        {
            s_Held.Clear();
            s_PendingDown.Clear();
            s_PendingUp.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_MousePosition = Vector3.zero;
            s_Acceleration = Vector3.zero;
        }

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }

        /// <summary>
        /// This gives the raw value -1, 0 or 1 at once from the arrow and WASD keys, with no
        /// smoothing, while Unity's GetAxis ramps toward these values. An axis name not listed here
        /// returns 0, whereas Unity throws an ArgumentException.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal") return Pair(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
            if (axisName == "Vertical") return Pair(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
            return 0f;
        }

        static float Pair(KeyCode pos, KeyCode pos2, KeyCode neg, KeyCode neg2)
        {
            return (GetKey(pos) || GetKey(pos2) ? 1f : 0f) - (GetKey(neg) || GetKey(neg2) ? 1f : 0f);
        }

        public static Vector3 mousePosition { get { return s_MousePosition; } }
        public static Vector3 acceleration { get { return s_Acceleration; } }
    }

    public enum KeyCode
    {
        Pause = 19,
        Escape = 27,
        A = 97, D = 100,
        S = 115, W = 119,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Home = 278,
        Mouse0 = 323
    }
}
