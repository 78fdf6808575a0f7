// Stand-in for DOTween (DG.Tweening): the settings of a tween, each returning the tween it was given.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }

        // A later call replaces an earlier one.
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.m_fDelay = delay;
            return t;
        }

        // -1 loops for ever.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.m_nLoops = (loops < 0) ? -1 : (loops == 0 ? 1 : loops);
            t.m_eLoopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_eEase = ease;
            return t;
        }
    }
}
