/// <summary>
/// Tab row of the my info screen's top bar: profile, stats, personal record and course record; each
/// tab sends the event that opens its page, and the tab shown (eMenu) stays pressed.
/// </summary>
public class UI_MyInfoMenuTopBtnSet : UI_MenuTopBtnSet
{
	public UI_MyInfoMenuTopBtnSet(GuiControl parent, MyInfoActionMgr.MYINFO_MENU eMenu)
		: base(parent)
	{
		new UI_MainMenuTopBtn(this, "ios_icon_myinfo_normal", "ios_icon_myinfo_click", "SOURCECODE_74", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_MYINFO_PROFILE);
		new UI_MainMenuTopBtn(this, "ios_icon_ability_normal", "ios_icon_ability_click", "SOURCECODE_19", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_MYINFO_STAT);
		new UI_MainMenuTopBtn(this, "ios_icon_record_normal", "ios_icon_record_click", "MYINFO_PERSONAL_RECORD", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_MYINFO_PERSONAL_RECORD);
		new UI_MainMenuTopBtn(this, "ios_icon_course_normal", "ios_icon_course_click", "MYINFO_COURSE_RECORD", TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f, ConstEHeader.EHTYPE.EH_MOVE_MYINFO_COURSE_RECORD);

		Singleton<MyInfoActionMgr>.Instance.mSelectMenu = eMenu;
		if (eMenu < MyInfoActionMgr.MYINFO_MENU.eMYINFO_MENU_MAX)
		{
			Gui2ImgBtn btn = GetChildControl((int)eMenu) as Gui2ImgBtn;
			if (btn != null)
				btn.Clicked = true;
		}
	}
}
