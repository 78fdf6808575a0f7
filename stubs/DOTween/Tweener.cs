// Stand-in for DOTween (DG.Tweening): a tween that moves one value of its target from where it is when it starts to
// an end value.
namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
    }
}
