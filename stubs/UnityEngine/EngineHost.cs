// Not Unity's: the host-side entry that runs frames, plus the engine core behind the Unity 4 stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        static string s_ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static void Frame(float deltaTime) { Engine.Frame(deltaTime); }

        public static void Reset() { Engine.Reset(); }

        public static string ResourcesRoot
        {
            get { return s_ResourcesRoot; }
            set { s_ResourcesRoot = value; Resources.ClearCache(); }
        }

        public static string PlayerPrefsPath
        {
            get { return PlayerPrefs.s_Path; }
            set { PlayerPrefs.Reload(value); }
        }

        public static GameObject[] AllObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Engine.LiveObjects()) list.Add(go);
            return list.ToArray();
        }

        public static bool QuitRequested { get; internal set; }

        public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }
    }

    internal static partial class Engine
    {
        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public float rate;
            public bool done;
        }

        struct PendingDestroy
        {
            public Object target;
            public double time;
        }

        static List<GameObject> s_Objects = new List<GameObject>();
        static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static List<Coroutine> s_Coroutines = new List<Coroutine>();
        static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static Dictionary<(Type, string, bool), MethodInfo> s_Methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        static double s_FixedAccumulator;
        internal static int s_PendingLevel = -1;

        internal static void Frame(float deltaTime)
        {
            Time.s_FrameCount++;
            Time.s_RealTime += deltaTime;
            Time.s_DeltaTime = deltaTime * Time.timeScale;
            Time.s_Time += Time.s_DeltaTime;
            Input.NextFrame();

            RunStarts();
            s_FixedAccumulator += Time.s_DeltaTime;
            // Fixed steps repeat while the accumulator covers a full step, with no cap on how many
            // run in one frame. Unity limits this catch-up with Time.maximumDeltaTime, so a long
            // frame here gives more FixedUpdate calls. For example, scaled deltaTime 1 with
            // fixedDeltaTime 0.02 runs 50 fixed steps before Update.
            while (Time.fixedDeltaTime > 0f && s_FixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                Time.s_InFixedStep = true;
                try
                {
                    ForEachBehaviour("FixedUpdate");
                    Physics.Step(Time.fixedDeltaTime);
                    RunCoroutines(2);
                }
                finally
                {
                    Time.s_InFixedStep = false;
                }
            }
            ForEachBehaviour("Update");
            RunCoroutines(0);
            RunInvokes();
            ForEachBehaviour("LateUpdate");
            RunCoroutines(3);
            ProcessDestroys();
            ProcessLevelLoad();
            s_Objects.RemoveAll(go => go.m_Destroyed);
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.m_Done || c.m_Owner.m_Destroyed);
            s_Invokes.RemoveAll(e => e.done);
        }

        internal static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null) DestroyNow(go);
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_FixedAccumulator = 0;
            s_PendingLevel = -1;
            Time.Reset();
            Input.Reset();
            Application.s_LoadedLevel = 0;
            EngineHost.QuitRequested = false;
            Physics.Reset();
            Resources.ClearCache();
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            for (int i = 0; i < s_Objects.Count; i++)
            {
                if (!s_Objects[i].m_Destroyed) yield return s_Objects[i];
            }
        }

        internal static void AddObject(GameObject go) { s_Objects.Add(go); }

        internal static void AddComponent(Component c)
        {
            Register(c);
            RefreshComponent(c, c.m_GameObject.activeInHierarchy);
        }

        internal static void Register(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) s_Behaviours.Add(mb);
        }

        // Brings a scene object's components in line with its active state: Awake, OnEnable, OnDisable.
        internal static void RefreshHierarchy(GameObject go)
        {
            if (!go.m_InScene || go.m_Destroyed) return;
            foreach (Component c in go.m_Components.ToArray()) RefreshComponent(c, go.activeInHierarchy);
            foreach (Transform t in go.m_Transform.m_Children.ToArray()) RefreshHierarchy(t.m_GameObject);
        }

        internal static void RefreshComponent(Component c, bool active)
        {
            if (c.m_Destroyed || !c.m_GameObject.m_InScene) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (active && !c.m_Awoken)
            {
                c.m_Awoken = true;
                c.EngineAwake();
                if (mb != null) Message(mb, "Awake", null);
                if (c.m_Destroyed) return;
                active = c.m_GameObject.activeInHierarchy;
            }
            bool on = active && c.m_Awoken && c.IsEnabled;
            if (on && !c.m_EnabledOn)
            {
                c.m_EnabledOn = true;
                if (mb != null) Message(mb, "OnEnable", null);
            }
            else if (!on && c.m_EnabledOn)
            {
                c.m_EnabledOn = false;
                if (mb != null) Message(mb, "OnDisable", null);
            }
            if (!active && mb != null) StopCoroutines(mb, null);
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                int n = s_Behaviours.Count;
                for (int i = 0; i < n; i++)
                {
                    MonoBehaviour mb = s_Behaviours[i];
                    if (mb.m_Destroyed || !mb.m_EnabledOn || mb.m_Started) continue;
                    mb.m_Started = true;
                    any = true;
                    Message(mb, "Start", null);
                }
                if (!any) break;
            }
        }

        static void ForEachBehaviour(string message)
        {
            int n = s_Behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                MonoBehaviour mb = s_Behaviours[i];
                if (!mb.m_Destroyed && mb.m_EnabledOn && mb.m_Started) Message(mb, message, null);
            }
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            (Type, string, bool) key = (type, name, withArg);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name != name || m.IsAbstract || m.IsGenericMethodDefinition) continue;
                    int count = m.GetParameters().Length;
                    if (count > 1) continue;
                    if (found == null || count == (withArg ? 1 : 0)) found = m;
                }
            }
            s_Methods[key] = found;
            return found;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg, out object result)
        {
            result = null;
            MethodInfo m = FindMethod(mb.GetType(), name, arg != null);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                object a = arg;
                if (a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
                args = new object[] { a };
            }
            try
            {
                result = m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            catch (Exception e)
            {
                LogException(e);
            }
            return true;
        }

        internal static bool Message(MonoBehaviour mb, string name, object arg)
        {
            object result;
            if (!Call(mb, name, arg, out result)) return false;
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !mb.m_Destroyed) StartCoroutine(mb, routine, null);
            return true;
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            if (go.m_Destroyed || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed) any |= Message(mb, name, arg);
            }
            return any;
        }

        internal static void LogException(Exception e)
        {
            // An exception from a message handler, coroutine or Invoke target is written to
            // standard error, and the frame goes on. Unity also keeps running but logs such
            // exceptions to its own console instead.
            Console.Error.WriteLine(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
        }

        // A component type by its simple name: the engine's first, then the game's.
        internal static Type FindType(string name)
        {
            Type found;
            if (s_Types.TryGetValue(name, out found)) return found;
            try { Assembly.Load("Assembly-CSharp"); } catch (Exception) { }
            List<Assembly> assemblies = new List<Assembly> { typeof(Engine).Assembly };
            assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            foreach (Assembly a in assemblies)
            {
                if (a.IsDynamic) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t != null && t.Name == name && !t.IsNested && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                }
                if (found != null) break;
            }
            s_Types[name] = found;
            return found;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.m_GameObject.activeInHierarchy || !owner.m_GameObject.m_InScene)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = owner;
            c.m_Routine = routine;
            c.m_MethodName = methodName;
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (c.m_Done) return;
            if (c.m_Owner.m_Destroyed)
            {
                c.m_Done = true;
                return;
            }
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                c.m_Done = true;
                Coroutine waiter = c.m_Waiter;
                c.m_Waiter = null;
                if (waiter != null && waiter.m_Wait == 4) Step(waiter);
                return;
            }
            object y = c.m_Routine.Current;
            c.m_Wait = 0;
            c.m_ResumeFrame = Time.s_FrameCount + 1;
            if (y is WaitForSeconds)
            {
                c.m_Wait = 1;
                c.m_ResumeTime = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is WaitForFixedUpdate) c.m_Wait = 2;
            else if (y is WaitForEndOfFrame) c.m_Wait = 3;
            else if (y is Coroutine && !((Coroutine)y).m_Done)
            {
                c.m_Wait = 4;
                ((Coroutine)y).m_Waiter = c;
            }
        }

        // phase 0: after Update (next frame and seconds); 2: after a fixed step; 3: end of frame.
        static void RunCoroutines(int phase)
        {
            int n = s_Coroutines.Count;
            for (int i = 0; i < n; i++)
            {
                Coroutine c = s_Coroutines[i];
                if (c.m_Done) continue;
                bool due = phase == 0
                    ? Time.s_FrameCount >= c.m_ResumeFrame && (c.m_Wait == 0 || (c.m_Wait == 1 && Time.s_Time >= c.m_ResumeTime - 1e-6))
                    : c.m_Wait == phase;
                if (due) Step(c);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (ReferenceEquals(c.m_Owner, owner) && (methodName == null || c.m_MethodName == methodName)) c.m_Done = true;
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            InvokeEntry e = new InvokeEntry();
            e.owner = owner;
            e.method = method;
            e.time = Time.s_Time + time;
            e.rate = rate;
            s_Invokes.Add(e);
        }

        static void RunInvokes()
        {
            int n = s_Invokes.Count;
            for (int i = 0; i < n; i++)
            {
                InvokeEntry e = s_Invokes[i];
                if (e.done) continue;
                if (e.owner.m_Destroyed)
                {
                    e.done = true;
                    continue;
                }
                if (Time.s_Time < e.time - 1e-6) continue;
                if (e.rate > 0f) e.time += e.rate;
                else e.done = true;
                object result;
                if (!Call(e.owner, e.method, null, out result))
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                }
            }
        }

        // ---- destruction and level loads ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            PendingDestroy d;
            d.target = obj;
            d.time = Time.s_Time + t;
            s_Destroys.Add(d);
        }

        static void ProcessDestroys()
        {
            for (int pass = 0; pass < 10 && s_Destroys.Count > 0; pass++)
            {
                List<PendingDestroy> due = new List<PendingDestroy>();
                List<PendingDestroy> later = new List<PendingDestroy>();
                foreach (PendingDestroy d in s_Destroys)
                {
                    if (d.target.m_Destroyed) continue;
                    if (Time.s_Time >= d.time - 1e-6) due.Add(d);
                    else later.Add(d);
                }
                s_Destroys = later;
                if (due.Count == 0) break;
                foreach (PendingDestroy d in due) DestroyNow(d.target);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> all = new List<GameObject>();
                CollectHierarchy(go.m_Transform, all);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        if (!c.m_EnabledOn) continue;
                        c.m_EnabledOn = false;
                        if (c is MonoBehaviour) Message((MonoBehaviour)c, "OnDisable", null);
                    }
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        if (c.m_Awoken && !c.m_Destroyed && c is MonoBehaviour) Message((MonoBehaviour)c, "OnDestroy", null);
                    }
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.m_Components) c.m_Destroyed = true;
                    g.m_Destroyed = true;
                }
                Transform parent = go.m_Transform.m_Parent;
                if ((object)parent != null) parent.m_Children.Remove(go.m_Transform);
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the game object instead.");
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (comp.m_EnabledOn)
                {
                    comp.m_EnabledOn = false;
                    if (mb != null) Message(mb, "OnDisable", null);
                }
                if (comp.m_Awoken && mb != null && !comp.m_Destroyed) Message(mb, "OnDestroy", null);
                comp.m_Destroyed = true;
                comp.m_GameObject.m_Components.Remove(comp);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void CollectHierarchy(Transform t, List<GameObject> all)
        {
            all.Add(t.m_GameObject);
            foreach (Transform c in t.m_Children) CollectHierarchy(c, all);
        }

        /// <summary>
        /// This method only destroys the root objects not kept with DontDestroyOnLoad and changes
        /// the level index, and it builds no objects for the new level. Unity loads the new level's
        /// scene objects before it sends OnLevelWasLoaded.
        /// </summary>
        static void ProcessLevelLoad()
        {
            if (s_PendingLevel < 0) return;
            int level = s_PendingLevel;
            s_PendingLevel = -1;
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad) DestroyNow(go);
            }
            Application.s_LoadedLevel = level;
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed) Send(go, "OnLevelWasLoaded", level);
            }
        }
    }
}
