/// <summary>
/// One key event; the axis values carry the stick or d-pad direction (-1 to 1).
/// </summary>
public class KeyEvent
{
    public KeyEventType keyType;
    public float axisHor;
    public float axisVer;

    public KeyEvent(KeyEventType type, float hor = 0f, float ver = 0f)
    {
        keyType = type;
        axisHor = hor;
        axisVer = ver;
    }
}
