/// <summary>
/// Anchor of a RectTransform under its parent, set by UIManager.SetAnchor.
/// </summary>
public enum AnchorPresets
{
    TopLeft,
    TopCenter,
    TopRight,

    MiddleLeft,
    MiddleCenter,
    MiddleRight,

    BottomLeft,
    BottomCenter,
    BottomRight,

    StretchAll,
}
