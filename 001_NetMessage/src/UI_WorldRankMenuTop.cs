/// <summary>
/// Top bar of the ranking pages: a back button, the tab button set with p_tap marked as selected,
/// and the ticket counter box.
/// </summary>
public class UI_WorldRankMenuTop : UI_MenuTop
{
    public UI_WorldRankMenuTop(GuiControl parent, UI_WorldRankMainMenuTopBtnSet.eTap p_tap)
        : base(parent)
    {
        new UI_MainMenuTopBackBtn(this, "SOURCECODE_234", ConstEHeader.EHTYPE.EH_NONE);
        new UI_WorldRankMainMenuTopBtnSet(this, p_tap);
        new UI_WorldRankTicketBox(this, TextureMgr.AlignOPT.RIGHT_TOP, 198, 40);
    }
}
