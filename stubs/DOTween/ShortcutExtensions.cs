// Stand-in for DOTween's shortcuts (DG.Tweening.ShortcutExtensions and its UI module): each starts a tween of one
// value of a Transform, RectTransform, CanvasGroup or Image, with that component as the tween's target.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
        static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return new Vector2(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t)); }
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t)); }
        static Color Lerp(Color a, Color b, float t) { return new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t)); }
        static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }

        // The end angle on the shortest way from the start angle.
        static float Nearest(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d <= -180f) d += 360f;
            return from + d;
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.anchoredPosition.x,
                v => { Vector2 p = target.anchoredPosition; p.x = Snap(v, snapping); target.anchoredPosition = p; }, endValue, duration, Lerp);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.anchoredPosition.y,
                v => { Vector2 p = target.anchoredPosition; p.y = Snap(v, snapping); target.anchoredPosition = p; }, endValue, duration, Lerp);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return new ValueTweener<Vector2>(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Lerp);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Lerp);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.localPosition.y,
                v => { Vector3 p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration, Lerp);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new ValueTweener<float>(target, () => target.position.y,
                v => { Vector3 p = target.position; p.y = Snap(v, snapping); target.position = p; }, endValue, duration, Lerp);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp);
        }

        // Turns by the shortest way to the end angles.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            // Only DOTween's default fast mode, the shortest turn, is here; the RotateMode
            // argument DOTween takes for full or additive turns is absent.
            return new ValueTweener<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration,
                (a, b, t) => Lerp(a, new Vector3(Nearest(a.x, b.x), Nearest(a.y, b.y), Nearest(a.z, b.z)), t));
        }

        // Moves straight to the end value while jumping numJumps times up to jumpPower and down again.
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            // Each jump rises jumpPower·4u(1−u), where u runs from 0 to 1 over that jump, so it
            // peaks at jumpPower when u is 0.5. The snapping argument that DOTween's DOLocalJump
            // takes is absent.
            Sequence s = DOTween.Sequence();
            s.m_Target = target;
            ValueTweener<Vector3> move = new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v, endValue, duration,
                (a, b, t) =>
                {
                    float u = t * numJumps;
                    u -= (float)Math.Floor(u);
                    if (t >= 1f)
                        u = 0f;
                    return Lerp(a, b, t) + Vector3.up * (jumpPower * 4f * u * (1f - u));
                });
            move.m_eEase = Ease.Linear;
            s.Append(move);
            return s;
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.alpha, v => target.alpha = v, endValue, duration, Lerp);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.color.a,
                v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration, Lerp);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return new ValueTweener<Color>(target, () => target.color, v => target.color = v, endValue, duration, Lerp);
        }

        // Kills the tweens whose target is this component and answers how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            return Core.DOTweenComponent.Kill(target, complete);
        }
    }
}
