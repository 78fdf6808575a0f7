/// <summary>
/// The alarm that a custom competition the player entered starts; OK goes to it.
/// </summary>
public class UI_AlarmCustomStart : UI_MessageBoxOKCancel
{
    public UI_AlarmCustomStart(GuiControl parent, string message, bool bigSize)
        : base(message, ConstEHeader.EHTYPE.E_EVENT_CUSTOM_HOME_MATCH, ConstEHeader.EHTYPE.ExceptionHandle, bigSize)
    {
    }
}
