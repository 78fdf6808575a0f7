/// <summary>
/// Top menu of a room lobby; the lobby finds its mode board button in it.
/// </summary>
public class UI_LobbyMenuTop : UI_MenuTopBtnSet
{
    public UI_LobbyMenuTop(GuiControl parent)
        : base(parent)
    {
        new UI_GoToTheSelectGameMode(this, "SOURCECODE_1886", ConstEHeader.EHTYPE.UI_GO_TO_SELECT_GAME_MODE, 90f);
    }
}
