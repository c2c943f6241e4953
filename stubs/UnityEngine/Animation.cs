// Stand-in for Unity 4's engine API: legacy Animation (nothing moves; playing state follows the clip's length).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; }
        public WrapMode wrapMode { get; set; }

        public AnimationClip() { frameRate = 60f; }
    }

    public sealed partial class AnimationState
    {
        internal AnimationClip m_Clip;
        internal bool m_Playing;
        internal double m_StartTime;

        public AnimationClip clip { get { return m_Clip; } }
        public string name { get; set; }
        public float speed { get; set; }
        public float weight { get; set; }
        public bool enabled { get { return m_Playing; } set { m_Playing = value; } }
        public WrapMode wrapMode { get; set; }
        public float length { get { return m_Clip != null ? m_Clip.length : 0f; } }

        public float time
        {
            get { return m_Playing ? (float)(Time.s_Time - m_StartTime) * speed : 0f; }
            set { m_StartTime = Time.s_Time - (speed != 0f ? value / speed : value); }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

        internal bool Running
        {
            get
            {
                if (!m_Playing) return false;
                WrapMode w = wrapMode != WrapMode.Default ? wrapMode : m_Clip != null ? m_Clip.wrapMode : WrapMode.Default;
                return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || time <= length;
            }
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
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
            s.m_Clip = clip;
            s.name = newName;
            s.speed = 1f;
            s.weight = 1f;
            s.wrapMode = wrapMode;
            States[newName] = s;
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in States.Values) if (s.Running) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.Running;
        }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState o in States.Values) o.m_Playing = false;
            s.m_Playing = true;
            s.m_StartTime = Time.s_Time;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in States.Values) s.m_Playing = false;
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) s.m_Playing = false;
        }

        public IEnumerator GetEnumerator() { return new List<AnimationState>(States.Values).GetEnumerator(); }
    }
}
