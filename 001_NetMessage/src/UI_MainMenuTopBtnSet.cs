/// <summary>
/// Icon row of the main menu's top bar. Each icon sends the event that moves to its screen; the
/// icon of the screen shown (eType) stays pressed. mPage is the row's page, kept across screens.
/// </summary>
public class UI_MainMenuTopBtnSet : UI_MenuTopBtnSet
{
    public enum eMENU_TOP_TYPE
    {
        eMENU_TOP_TYPE_MYINFO,
        eMENU_TOP_TYPE_LOCKER,
        eMENU_TOP_TYPE_CHANCE,
        eMENU_TOP_TYPE_FRIEND,
        eMENU_TOP_TYPE_OPTION,
        eMENU_TOP_TYPE_HELP,

        eMENU_TOP_TYPE_MAX,
    }

    public static int mPage = 0;

    public UI_MainMenuTopBtnSet(GuiControl parent, eMENU_TOP_TYPE eType)
        : base(parent)
    {
        new UI_MainMenuTopBtn(this, "ios_icon_myinfo_normal", "ios_icon_myinfo_click", "SOURCECODE_74", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_MYINFO);
        new UI_MainMenuTopBtn(this, "ios_icon_locker_normal", "ios_icon_locker_click", "SOURCECODE_80", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_LOCKER);
        new UI_MainMenuTopBtn(this, "ios_icon_chance", "ios_icon_chance_click", "SOURCECODE_82", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_CHANCE);
        new UI_MainMenuTopBtn(this, "ios_icon_friendadd_normal", "ios_icon_friendadd_click", "SOURCECODE_237", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_FRIEND);
        new UI_MainMenuTopBtn(this, "ios_icon_setting_normal", "ios_icon_setting_click", "SOURCECODE_235", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_OPTION);
        new UI_MainMenuTopBtn(this, "ios_icon_help_normal", "ios_icon_help_click", "SOURCECODE_236", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_HELP);

        if (eType < eMENU_TOP_TYPE.eMENU_TOP_TYPE_MAX)
        {
            Gui2ImgBtn btn = GetChildControl((int)eType) as Gui2ImgBtn;
            if (btn != null)
                btn.Clicked = true;
        }
    }
}
