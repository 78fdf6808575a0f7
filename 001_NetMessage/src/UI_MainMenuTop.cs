/// <summary>
/// Top bar of the main menu with its icon row.
/// </summary>
public class UI_MainMenuTop : UI_MenuTop
{
    public UI_MainMenuTop(GuiControl parent, UI_MainMenuTopBtnSet.eMENU_TOP_TYPE eType)
        : base(parent)
    {
        new UI_MainMenuTopBtnSet(this, eType);
    }
}
