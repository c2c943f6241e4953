// Stand-in for Unity 4's engine API: legacy Animation (nothing moves).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class AnimationClip : Object
    {
        public float frameRate { get; set; }

        public AnimationClip() { frameRate = 60f; }
    }

    public sealed partial class AnimationState
    {
        public string name { get; set; }
        public float speed { get; set; }
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    /// <summary>
    /// WrapMode has no values in this stub, unlike Unity, where it has Once, Loop, PingPong,
    /// ClampForever and Default.
    /// </summary>
    public enum WrapMode
    {
    }

    public sealed partial class Animation : Behaviour, IEnumerable
    {
        [NonSerialized] Dictionary<string, AnimationState> m_States;

        public AnimationClip clip { get; set; }
        [SerializeField] AnimationClip[] m_Animations = null;
        public bool playAutomatically { get; set; }
        public WrapMode wrapMode { get; set; }

        public Animation() { playAutomatically = true; }

        Dictionary<string, AnimationState> States
        {
            get
            {
                if (m_States == null)
                {
                    m_States = new Dictionary<string, AnimationState>();
                    if (m_Animations != null) foreach (AnimationClip c in m_Animations) AddClip(c, c != null ? c.name : null);
                    if (clip != null && !m_States.ContainsKey(clip.name)) AddClip(clip, clip.name);
                }
                return m_States;
            }
        }

        internal override void EngineAwake()
        {
            if (playAutomatically && clip != null && enabled) Play();
        }

        public AnimationState this[string name]
        {
            get { AnimationState s; return States.TryGetValue(name, out s) ? s : null; }
        }

        void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null || newName == null) return;
            AnimationState s = new AnimationState();
            s.name = newName;
            s.speed = 1f;
            s.weight = 1f;
            s.wrapMode = wrapMode;
            States[newName] = s;
        }

        public bool Play() { return clip != null && Play(clip.name); }
        /// <summary>
        /// Nothing is animated in this stub: Play only reports whether a state of that name exists,
        /// unlike Unity, which starts the clip playing.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            return true;
        }

        public IEnumerator GetEnumerator() { return new List<AnimationState>(States.Values).GetEnumerator(); }
    }
}
