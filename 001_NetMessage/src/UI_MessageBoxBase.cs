/// <summary>
/// Message box that may hold a third button between the left and the right one.
/// </summary>
public class UI_MessageBoxBase : UI_MessageBox
{
    protected GuiControl centerButton;

    public UI_MessageBoxBase(string msg, bool bigSize, eMsgBoxAlign align)
        : base(msg, bigSize, align)
    {
    }
}
