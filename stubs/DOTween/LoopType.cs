// Stand-in for DOTween (DG.Tweening): how a looping tween starts each new loop.
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo,
    }
}
