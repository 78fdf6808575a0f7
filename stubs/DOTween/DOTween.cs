// Stand-in for DOTween (DG.Tweening): the static calls on all tweens.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }

        // True while a tween on the target (or a sequence holding one) has not ended or been killed.
        public static bool IsTweening(object targetOrId)
        {
            return Core.DOTweenComponent.IsTweening(targetOrId);
        }

        // Ends every tween that ends (not the infinite loops), each calling its OnComplete.
        public static int CompleteAll()
        {
            return Core.DOTweenComponent.CompleteAll();
        }
    }
}
