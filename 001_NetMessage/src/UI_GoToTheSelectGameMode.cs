/// <summary>
/// Top menu button that leads back to the game mode board; its event says from where.
/// </summary>
public class UI_GoToTheSelectGameMode : UI_MainMenuTopBtn
{
    public UI_GoToTheSelectGameMode(GuiControl parent, string textKey, ConstEHeader.EHTYPE eType, float marginx)
        : base(parent, "ios_icon_gamemode_normal", "ios_icon_gamemode_click", textKey, TextureMgr.AlignOPT.LEFT_TOP, marginx, 0, eType)
    {
    }
}
