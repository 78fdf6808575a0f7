// Stand-in for DOTween (DG.Tweening): the easing curves (OutQuad is DOTween's default for tweeners, Linear for
// sequences).
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        InOutQuint,
    }
}
