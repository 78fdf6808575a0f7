/// <summary>
/// Top menu of the PvP tournament lobby: back to the mode board; p_tap marks the pressed tab.
/// </summary>
public class UI_PVPTournamentMainMenuTopBtnSet : UI_MenuTopBtnSet
{
    public enum eTap
    {
        GAME_MODE,
        MAX
    }

    public UI_PVPTournamentMainMenuTopBtnSet(GuiControl parent, eTap p_tap)
        : base(parent)
    {
        new UI_GoToTheSelectGameMode(this, "SOURCECODE_1886", ConstEHeader.EHTYPE.UI_GO_TO_SELECT_GAME_MODE, 90f);
        if (p_tap < (eTap)mChildren.Count)
        {
            UI_MainMenuTopBtn btn = mChildren[(int)p_tap] as UI_MainMenuTopBtn;
            if (btn != null)
                btn.Clicked = true;
        }
    }
}
