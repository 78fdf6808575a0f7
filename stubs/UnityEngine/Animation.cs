// Stand-in for Unity's animation, sound and particle components (UnityEngine.Animation, AnimationState,
// AnimationClip, Animator, AudioSource, AudioClip, AudioListener, ParticleSystem, ParticleEmitter): nothing moves or
// sounds, but each keeps the state the program reads back, and playing runs on the game clock for the clip's
// length. Clips and sounds without art are blank placeholders one second long; an Animation makes a missing
// state on first look-up.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    public sealed class AnimationClip : Object
    {
        public AnimationClip() { }

        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public void SampleAnimation(GameObject go, float time) { }
    }

    public sealed class AnimationState
    {
        internal Animation m_Owner;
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
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }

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

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

        public float normalizedSpeed
        {
            get { return length > 0f ? speed / length : 0f; }
            set { speed = value * length; }
        }

        WrapMode Wrap { get { return wrapMode != WrapMode.Default ? wrapMode : m_Owner.wrapMode; } }

        internal bool Playing
        {
            get
            {
                if (!m_Enabled) return false;
                WrapMode w = Wrap;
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
            foreach (AnimationState s in ((Animation)original).m_States) AddClip(s.clip, s.name);
        }

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }

        AnimationState Find(string name)
        {
            foreach (AnimationState s in m_States) if (s.name == name) return s;
            return null;
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = Find(name);
                if (s == null)
                {
                    AnimationClip c = new AnimationClip();
                    c.name = name;
                    AddClip(c, name);
                    s = Find(name);
                }
                return s;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_States.Add(new AnimationState(this, newName, clip));
        }

        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }
        public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.clip : null; }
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

        string DefaultName
        {
            get
            {
                if (clip == null) clip = new AnimationClip();
                foreach (AnimationState s in m_States) if (s.clip == clip) return s.name;
                AddClip(clip, clip.name);
                return clip.name;
            }
        }

        public bool Play() { return Play(DefaultName, PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return Play(DefaultName, mode); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        // A state that is already playing goes on from where it is.
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            bool wasPlaying = s.Playing;
            foreach (AnimationState o in m_States)
            {
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0f; }
            }
            if (!wasPlaying) s.time = 0f;
            s.enabled = true;
            s.weight = 1f;
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public void Blend(string animation) { this[animation].enabled = true; }
        public void Blend(string animation, float targetWeight) { this[animation].enabled = true; }
        public void Blend(string animation, float targetWeight, float fadeLength) { this[animation].enabled = true; }

        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }

        // A queued state starts when the ones playing now end.
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
        {
            AnimationState s = this[animation];
            float wait = 0f;
            if (queue == QueueMode.CompleteOthers)
            {
                foreach (AnimationState o in m_States) if (o != s && o.Playing) wait = Mathf.Max(wait, o.length - o.time);
            }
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
        public void Rewind(string name) { AnimationState s = Find(name); if (s != null) s.time = 0f; }
        public void Sample() { }

        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
    }

    public struct AnimatorStateInfo
    {
        internal int m_Hash;
        internal float m_Time;
        internal float m_Length;

        public bool IsName(string name) { return Animator.StringToHash(name) == m_Hash; }
        public int shortNameHash { get { return m_Hash; } }
        public int fullPathHash { get { return m_Hash; } }
        public float normalizedTime { get { return m_Length > 0f ? m_Time / m_Length : 0f; } }
        public float length { get { return m_Length; } }
        public bool loop { get { return false; } }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        int m_State;
        float m_StateStart;

        internal override void OnCloned(Component original) { m_Parameters = new Dictionary<string, object>(((Animator)original).m_Parameters); }

        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool isInitialized { get { return true; } }

        public static int StringToHash(string name) { return name != null ? name.GetHashCode() : 0; }

        public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
        public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            m_State = stateNameHash;
            m_StateStart = Time.time - normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_Hash = m_State;
            info.m_Length = 1f;
            info.m_Time = (Time.time - m_StateStart) * speed;
            return info;
        }

        T Get<T>(string name)
        {
            object v;
            return m_Parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T);
        }

        public void SetTrigger(string name) { m_Parameters[name] = true; }
        public void ResetTrigger(string name) { m_Parameters[name] = false; }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void Rebind() { }
        public void Update(float deltaTime) { }
    }

    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }

        public float length { get { return 1f; } }
        public int samples { get { return 44100; } }
        public int channels { get { return 2; } }
        public int frequency { get { return 44100; } }
        public bool preloadAudioData { get { return true; } }
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
    }

    // Nothing sounds; a clip plays for its length on the game clock.
    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;
        bool m_Paused;
        float m_StartTime;


        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public int priority { get; set; } = 128;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }

        float Length { get { return clip != null ? clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f) : 0f; } }

        public bool isPlaying
        {
            get { return m_Playing && !m_Paused && clip != null && (loop || Time.time - m_StartTime < Length); }
        }

        public float time
        {
            get
            {
                if (!m_Playing || clip == null) return 0f;
                float t = Time.time - m_StartTime;
                return loop ? t % Length : Mathf.Min(t, Length);
            }
            set { m_StartTime = Time.time - value; }
        }

        public void Play() { m_Playing = true; m_Paused = false; m_StartTime = Time.time; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); m_StartTime += delay; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { m_Paused = true; }
        public void UnPause() { m_Paused = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }

    public sealed class ParticleSystem : Component
    {
        Particle[] m_Particles = new Particle[0];
        bool m_Playing;
        bool m_Paused;
        float m_PlayTime;

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            public Color32 startColor { get; set; }
            public float startSize { get; set; }
            public float rotation { get; set; }
            public float angularVelocity { get; set; }
            public uint randomSeed { get; set; }
            [Obsolete("Please use Particle.remainingLifetime instead. (UnityUpgradable) -> UnityEngine.ParticleSystem/Particle.remainingLifetime")]
            public float lifetime { get { return remainingLifetime; } set { remainingLifetime = value; } }
            [Obsolete("color property is deprecated. Use startColor or GetCurrentColor instead.")]
            public Color32 color { get { return startColor; } set { startColor = value; } }
            [Obsolete("size property is deprecated. Use startSize or GetCurrentSize instead.")]
            public float size { get { return startSize; } set { startSize = value; } }
            public Color32 GetCurrentColor(ParticleSystem system) { return startColor; }
            public float GetCurrentSize(ParticleSystem system) { return startSize; }
        }

        public struct MinMaxCurve
        {
            public float constant { get; set; }
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public float duration { get { return m_System.duration; } set { m_System.duration = value; } }
            public bool loop { get { return m_System.loop; } set { m_System.loop = value; } }
            public MinMaxCurve startDelay { get { return m_System.startDelay; } set { m_System.startDelay = value.constant; } }
            public MinMaxCurve startLifetime { get { return m_System.startLifetime; } set { m_System.startLifetime = value.constant; } }
            public MinMaxCurve startSpeed { get { return m_System.startSpeed; } set { m_System.startSpeed = value.constant; } }
            public MinMaxCurve startSize { get { return m_System.startSize; } set { m_System.startSize = value.constant; } }
            public MinMaxGradient startColor { get { return m_System.startColor; } set { m_System.startColor = value.color; } }
            public int maxParticles { get { return m_System.maxParticles; } set { m_System.maxParticles = value; } }
            public float simulationSpeed { get { return m_System.playbackSpeed; } set { m_System.playbackSpeed = value; } }
            public bool playOnAwake { get; set; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_System;
            internal EmissionModule(ParticleSystem system) { m_System = system; }
            public bool enabled { get { return m_System.enableEmission; } set { m_System.enableEmission = value; } }
            public MinMaxCurve rateOverTime { get { return m_System.emissionRate; } set { m_System.emissionRate = value.constant; } }
        }

        internal override void OnCloned(Component original) { m_Particles = (Particle[])((ParticleSystem)original).m_Particles.Clone(); }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float startRotation { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public int maxParticles { get; set; } = 1000;
        public float gravityModifier { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public int particleCount { get { return m_Particles.Length; } }
        public float time { get { return m_Playing ? Time.time - m_PlayTime : 0f; } set { m_PlayTime = Time.time - value; } }

        public bool isPlaying { get { return m_Playing && !m_Paused && (loop || Time.time - m_PlayTime < startDelay + duration + startLifetime); } }
        public bool isStopped { get { return !isPlaying && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isEmitting { get { return isPlaying; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { if (!isPlaying) m_PlayTime = Time.time; m_Playing = true; m_Paused = false; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_Playing = false; m_Paused = false; }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { m_Paused = true; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { m_Particles = new Particle[0]; }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        public void Emit(int count) { }

        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles = new Particle[Mathf.Clamp(size, 0, particles.Length)];
            Array.Copy(particles, m_Particles, m_Particles.Length);
        }

        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, m_Particles.Length);
            Array.Copy(m_Particles, particles, n);
            return n;
        }
    }

    // The legacy particle emitter.
    public class ParticleEmitter : Component
    {
        public bool enabled { get; set; } = true;
        public bool emit { get; set; } = true;
        public float minSize { get; set; } = 0.1f;
        public float maxSize { get; set; } = 0.1f;
        public float minEnergy { get; set; } = 3f;
        public float maxEnergy { get; set; } = 3f;
        public float minEmission { get; set; } = 50f;
        public float maxEmission { get; set; } = 50f;
        public int particleCount { get { return 0; } }
        public void Emit() { }
        public void Emit(int count) { }
        public void ClearParticles() { }
    }
}
