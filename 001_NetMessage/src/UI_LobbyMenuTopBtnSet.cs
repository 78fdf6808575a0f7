/// <summary>
/// Top menu of a mode lobby: back to the mode board.
/// </summary>
public class UI_LobbyMenuTopBtnSet : UI_MenuTopBtnSet
{
    public UI_LobbyMenuTopBtnSet(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent)
    {
        new UI_GoToTheSelectGameMode(this, "SOURCECODE_1886", ConstEHeader.EHTYPE.UI_GO_TO_SELECT_GAME_MODE, 90f);
    }
}
