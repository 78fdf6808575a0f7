// Stand-in for Unity's animation, sound and particle components (UnityEngine.Animation, AnimationState,
// AnimationClip, Animator, AudioSource, AudioClip, ParticleSystem, ParticleEmitter): nothing moves or sounds, but
// each keeps the state the program reads back, and playing runs on the game clock for the clip's length. Clips
// and sounds without art are blank placeholders one second long; an Animation makes a missing state on first
// look-up.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    public sealed class AnimationClip : Object
    {
        /// <summary>
        /// Fixed at one second for every clip; Unity gives the clip's real length.
        /// </summary>
        public float length { get { return 1f; } }
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
    }

    public sealed class AnimationState
    {
        readonly Animation m_Owner;
        bool m_Enabled;
        float m_Time;
        float m_SetAt;
        float m_Speed = 1f;

        internal AnimationState(Animation owner, string name, AnimationClip clip)
        {
            m_Owner = owner;
            this.name = name;
            this.clip = clip;
        }

        public string name { get; set; }
        public AnimationClip clip { get; private set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public WrapMode wrapMode { get; set; }

        // The time runs on the game clock while the state is enabled.
        public float time
        {
            get { return m_Enabled ? m_Time + (Time.time - m_SetAt) * m_Speed : m_Time; }
            set { m_Time = value; m_SetAt = Time.time; }
        }

        public bool enabled
        {
            get { return m_Enabled; }
            set { float t = time; m_Enabled = value; time = t; }
        }

        public float speed
        {
            get { return m_Speed; }
            set { float t = time; m_Speed = value; time = t; }
        }

        internal bool Playing
        {
            get
            {
                if (!m_Enabled) return false;
                WrapMode w = wrapMode != WrapMode.Default ? wrapMode : clip != null ? clip.wrapMode : WrapMode.Default;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                float t = time;
                return m_Speed >= 0f ? t < length : t > 0f;
            }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> m_States = new List<AnimationState>();

        internal override void OnCloned(Component original)
        {
            m_States = new List<AnimationState>();
            foreach (AnimationState s in ((Animation)original).m_States) m_States.Add(new AnimationState(this, s.name, s.clip));
        }

        public AnimationClip clip { get; set; }
        public AnimationCullingType cullingType { get; set; }

        AnimationState Find(string name)
        {
            foreach (AnimationState s in m_States) if (s.name == name) return s;
            return null;
        }

        /// <summary>
        /// Unity returns null for a name with no state; this stub adds a state with a blank clip,
        /// so later calls with any name find one.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = Find(name);
                if (s == null)
                {
                    AnimationClip c = new AnimationClip();
                    c.name = name;
                    s = new AnimationState(this, name, c);
                    m_States.Add(s);
                }
                return s;
            }
        }

        public int GetClipCount() { return m_States.Count; }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in m_States) if (s.Playing) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = Find(name);
            return s != null && s.Playing;
        }

        public bool Play()
        {
            if (clip == null) clip = new AnimationClip();
            foreach (AnimationState s in m_States) if (s.clip == clip) return Play(s.name);
            m_States.Add(new AnimationState(this, clip.name, clip));
            return Play(clip.name);
        }

        // The other states stop; a state that is already playing goes on from where it is.
        public bool Play(string animation)
        {
            // Returns true in every case here; Unity returns false when the animation cannot be
            // played.
            AnimationState s = this[animation];
            bool wasPlaying = s.Playing;
            foreach (AnimationState o in m_States)
            {
                if (o != s) { o.enabled = false; o.time = 0f; }
            }
            if (!wasPlaying) s.time = 0f;
            s.enabled = true;
            return true;
        }

        /// <summary>
        /// fadeLength is ignored: the state starts at once with no blend, unlike Unity's fade.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        // The queued state starts when the ones playing now end.
        public AnimationState CrossFadeQueued(string animation, float fadeLength)
        {
            // fadeLength is ignored here; there is no blending between states as in Unity.
            AnimationState s = this[animation];
            float wait = 0f;
            foreach (AnimationState o in m_States) if (o != s && o.Playing) wait = Mathf.Max(wait, o.length - o.time);
            s.enabled = true;
            s.time = -wait;
            return s;
        }

        public void Stop()
        {
            foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; }
        }

        public void Stop(string name)
        {
            AnimationState s = Find(name);
            if (s != null) { s.enabled = false; s.time = 0f; }
        }

        public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
        public void Sample() { }

        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing here; Unity's Animator switches to the named state.
        /// </summary>
        public void Play(string stateName) { }
    }

    public sealed class AudioClip : Object
    {
        internal float length { get { return 1f; } }
    }

    // Nothing sounds; a clip plays for its length on the game clock.
    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_StartTime;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;

        public bool isPlaying { get { return m_Playing && clip != null && (loop || Time.time - m_StartTime < clip.length); } }

        public float time
        {
            get
            {
                if (!m_Playing || clip == null) return 0f;
                float t = Time.time - m_StartTime;
                return loop ? t % clip.length : Mathf.Min(t, clip.length);
            }
            set { m_StartTime = Time.time - value; }
        }

        public void Play() { m_Playing = true; m_StartTime = Time.time; }
        /// <summary>
        /// Nothing plays here, unlike Unity, which plays the clip once over the current sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_Playing = false; }
    }

    public sealed class ParticleSystem : Component
    {
        Particle[] m_Particles = new Particle[0];

        public struct Particle
        {
            public Vector3 position { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            [Obsolete]
            public Color32 color { get; set; }
            [Obsolete]
            public float size { get; set; }
        }

        internal override void OnCloned(Component original) { m_Particles = (Particle[])((ParticleSystem)original).m_Particles.Clone(); }

        [Obsolete]
        public float startDelay { get; set; }
        [Obsolete]
        public float startLifetime { get; set; } = 5f;

        /// <summary>
        /// Emission is not run here: Play and Stop only exist, while Unity starts and stops the
        /// particle system.
        /// </summary>
        public void Play() { }
        public void Stop() { }
        public void Clear() { m_Particles = new Particle[0]; }

        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles = new Particle[Mathf.Clamp(size, 0, particles.Length)];
            Array.Copy(particles, m_Particles, m_Particles.Length);
        }
    }

    // The legacy particle emitter.
    public class ParticleEmitter : Component
    {
        public void Emit() { }
    }
}
