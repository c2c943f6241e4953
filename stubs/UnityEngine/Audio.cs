// Stand-in for Unity 4's engine API: audio (no sound is made; playing state follows the clip's length).
using System;

namespace UnityEngine
{
    public sealed partial class AudioClip : Object
    {
        public float length { get; internal set; }

        internal AudioClip() { }
    }

    public sealed partial class AudioSource : Behaviour
    {
        [NonSerialized] bool m_Playing;
        [NonSerialized] double m_StartTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float volume { get; set; }
        public float pitch { get; set; }
        public float panLevel { get; set; }

        public AudioSource()
        {
            playOnAwake = true;
            volume = 1f;
            pitch = 1f;
            panLevel = 1f;
        }

        internal override void EngineAwake()
        {
            if (playOnAwake && clip != null && enabled) Play();
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || clip == null) return false;
                return loop || Time.s_Time - m_StartTime <= clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f);
            }
        }

        /// <summary>
        /// No sound is made in this stub: unlike Unity, Play only records the start time against
        /// which isPlaying measures the clip's length.
        /// </summary>
        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.s_Time;
        }

        public void Stop() { m_Playing = false; }
    }
}
