/// <summary>
/// OK box that stands alone: the message boxes already open are removed first.
/// </summary>
public class UI_MessageBoxOKExclusive : UI_MessageBoxOK
{
    public UI_MessageBoxOKExclusive(string msg, ConstEHeader.EHTYPE eType, bool bigSize = false, bool backBtnIgnore = false)
        : base(RemoveOthers(msg), eType, bigSize, backBtnIgnore)
    {
    }

    // Runs before the base constructor puts this box on the canvas.
    private static string RemoveOthers(string msg)
    {
        CUtil.Instance.RemoveMessageBox();
        return msg;
    }
}
