/// <summary>
/// Asks whether to go to the PvP match the announcement tells of; yes leaves the room for it.
/// </summary>
public class UI_MoveToPVP : UI_MessageBoxOKCancel
{
    public UI_MoveToPVP(GuiControl parent, NetMessage.ANNOUNCE_INFO announceInfo)
        : base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2252"), ConstEHeader.EHTYPE.GAMEMODE_PVP_OK, ConstEHeader.EHTYPE.ExceptionHandle)
    {
    }
}
