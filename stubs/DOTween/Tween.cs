// Stand-in for DOTween (DG.Tweening): the base of tweeners and sequences. A tween waits its delay, then runs its
// loops over the frames the engine runs (driven by DOTweenComponent), and calls OnComplete when the last loop ends.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object m_Target;
        internal float m_fDuration;
        internal float m_fDelay = 0f;
        internal int m_nLoops = 1;
        internal LoopType m_eLoopType = LoopType.Restart;
        internal Ease m_eEase = Ease.OutQuad;
        internal TweenCallback m_OnComplete;

        internal bool m_bActive = true;
        internal bool m_bPlaying = true;
        internal bool m_bStarted = false;
        internal bool m_bInSequence = false;
        float m_fElapsed = 0f;

        // Delay plus every loop (infinite loops never end).
        internal float FullDuration
        {
            get { return (m_nLoops < 0) ? float.PositiveInfinity : m_fDelay + m_fDuration * m_nLoops; }
        }

        // Takes its start values the first time it runs, after its delay.
        internal abstract void Startup();

        // Puts the target where the tween is at this time of one loop (0 .. duration).
        internal abstract void ApplyAt(float time);

        internal void Update(float deltaTime)
        {
            if (m_bActive && m_bPlaying)
                GotoElapsed(m_fElapsed + deltaTime);
        }

        // Sets the time since the tween was made; ends the tween (and calls OnComplete) once its last loop is done.
        internal void GotoElapsed(float elapsed)
        {
            if (!m_bActive)
                return;
            m_fElapsed = elapsed;
            float position = elapsed - m_fDelay;
            if (position < 0f)
                return;
            if (!m_bStarted)
            {
                m_bStarted = true;
                Startup();
            }
            if (m_nLoops >= 0 && position >= m_fDuration * m_nLoops)
            {
                GotoEnd();
                Finish(true);
                return;
            }
            int loop = (m_fDuration > 0f) ? (int)(position / m_fDuration) : 0;
            float time = position - loop * m_fDuration;
            if (m_eLoopType == LoopType.Yoyo && (loop % 2) == 1)
                time = m_fDuration - time;
            ApplyAt(time);
        }

        void GotoEnd()
        {
            if (!m_bStarted)
            {
                m_bStarted = true;
                Startup();
            }
            bool backwards = m_eLoopType == LoopType.Yoyo && m_nLoops > 0 && (m_nLoops % 2) == 0;
            ApplyAt(backwards ? 0f : m_fDuration);
        }

        internal void Finish(bool callComplete)
        {
            m_bActive = false;
            DOTweenComponent.Remove(this);
            if (callComplete && m_OnComplete != null)
                m_OnComplete();
        }

        // With complete set, the tween jumps to its end and calls OnComplete first.
        public void Kill(bool complete = false)
        {
            if (!m_bActive)
                return;
            if (complete && m_nLoops >= 0)
                GotoEnd();
            Finish(complete);
        }

        // Completes a tween that ends; one with infinite loops goes on.
        internal bool Complete()
        {
            if (!m_bActive || m_nLoops < 0)
                return false;
            GotoEnd();
            Finish(true);
            return true;
        }

        public Tween Pause()
        {
            m_bPlaying = false;
            return this;
        }

        public bool IsPlaying()
        {
            return m_bActive && m_bPlaying;
        }

        internal virtual bool HasTarget(object target)
        {
            return m_Target != null && m_Target.Equals(target);
        }

        // A tween on a destroyed engine object ends with no callback, as in DOTween's safe mode.
        internal bool TargetDestroyed()
        {
            UnityEngine.Object obj = m_Target as UnityEngine.Object;
            return m_Target is UnityEngine.Object && obj == null;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutQuad:
                    return -t * (t - 2f);
                case Ease.InOutQuint:
                    return (t < 0.5f) ? 16f * t * t * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 5) / 2f;
                default:
                    return t;
            }
        }
    }
}
