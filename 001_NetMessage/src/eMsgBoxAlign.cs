/// <summary>
/// How a message box lays out its text.
/// </summary>
public enum eMsgBoxAlign
{
    CENTER,
    LEFT,
}
