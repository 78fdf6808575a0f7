// Stand-in for DOTween's engine component (DG.Tweening.Core.DOTweenComponent): made on the first tween, it moves
// every running tween by Time.deltaTime at each Update.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public class DOTweenComponent : MonoBehaviour
    {
        static List<Tween> ms_Tweens = new List<Tween>();
        static DOTweenComponent ms_Instance = null;

        internal static void Add(Tween t)
        {
            if (ms_Instance == null)
            {
                GameObject obj = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(obj);
                ms_Instance = obj.AddComponent<DOTweenComponent>();
            }
            ms_Tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            ms_Tweens.Remove(t);
        }

        internal static bool IsTweening(object target)
        {
            foreach (Tween t in ms_Tweens)
            {
                if (t.m_bActive && t.HasTarget(target))
                    return true;
            }
            return false;
        }

        internal static int CompleteAll()
        {
            int count = 0;
            foreach (Tween t in ms_Tweens.ToArray())
            {
                if (t.Complete())
                    count++;
            }
            return count;
        }

        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in ms_Tweens.ToArray())
            {
                if (t.m_bActive && t.HasTarget(target))
                {
                    t.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Only this Update step moves tweens here, by the scaled Time.deltaTime; DOTween can also
        /// run tweens in LateUpdate or FixedUpdate, or on unscaled time, and this stub has no way
        /// to choose those.
        /// </summary>
        void Update()
        {
            float deltaTime = Time.deltaTime;
            foreach (Tween t in ms_Tweens.ToArray())
            {
                if (!t.m_bActive || t.m_bInSequence)
                    continue;
                if (t.TargetDestroyed())
                    t.Finish(false);
                else
                    t.Update(deltaTime);
            }
        }

        void OnDestroy()
        {
            if (ms_Instance == this)
                ms_Instance = null;
        }
    }
}
