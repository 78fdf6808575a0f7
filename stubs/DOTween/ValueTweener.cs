// Stand-in for DOTween (DG.Tweening): the tweener of one value, read and written through a getter and a setter.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// Reads the start value on first run, then sets eased blends toward the end.
    /// </summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        Func<T> m_Getter;
        Action<T> m_Setter;
        Func<T, T, float, T> m_Lerp;
        T m_Start;
        T m_End;

        internal ValueTweener(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            m_Target = target;
            m_Getter = getter;
            m_Setter = setter;
            m_End = endValue;
            m_fDuration = duration;
            m_Lerp = lerp;
            Core.DOTweenComponent.Add(this);
        }

        internal override void Startup()
        {
            m_Start = m_Getter();
        }

        internal override void ApplyAt(float time)
        {
            float t = (m_fDuration > 0f) ? Math.Min(1f, time / m_fDuration) : 1f;
            m_Setter(m_Lerp(m_Start, m_End, Evaluate(m_eEase, t)));
        }
    }
}
