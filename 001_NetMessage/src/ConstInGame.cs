/// <summary>
/// Constants of the 3D scenes.
/// </summary>
public class ConstInGame
{
    /// <summary>
    /// Curves a camera moves along, numbered as ActionType's easing functions.
    /// </summary>
    public enum eCurve
    {
        SINCURVE = 16,
    }
}
