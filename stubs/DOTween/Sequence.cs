// Stand-in for DOTween (DG.Tweening): a tween made of other tweens, each started at its place in the sequence; the
// tweens in it run only as the sequence runs.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        struct Item
        {
            public Tween m_Tween;
            public float m_fStart;
        }

        List<Item> m_Items = new List<Item>();

        internal Sequence()
        {
            m_eEase = Ease.Linear;
            m_fDuration = 0f;
            DOTweenComponent.Add(this);
        }

        // Puts the tween at the end of the sequence.
        public Sequence Append(Tween t)
        {
            return Insert(m_fDuration, t);
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            t.m_bInSequence = true;
            DOTweenComponent.Remove(t);
            m_Items.Add(new Item { m_Tween = t, m_fStart = atPosition });
            m_fDuration = Math.Max(m_fDuration, atPosition + t.FullDuration);
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void ApplyAt(float time)
        {
            foreach (Item item in m_Items)
            {
                if (time >= item.m_fStart)
                    item.m_Tween.GotoElapsed(time - item.m_fStart);
            }
        }

        internal override bool HasTarget(object target)
        {
            if (base.HasTarget(target))
                return true;
            foreach (Item item in m_Items)
            {
                if (item.m_Tween.HasTarget(target))
                    return true;
            }
            return false;
        }
    }
}
