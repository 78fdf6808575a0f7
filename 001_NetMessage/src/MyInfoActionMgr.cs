/// <summary>
/// The my info screen's state: the tab chosen (kept when the screen is left and opened again) and
/// the stat board the ability answers go to.
/// </summary>
public class MyInfoActionMgr : Singleton<MyInfoActionMgr>
{
	public enum MYINFO_MENU
	{
		eMYINFO_MENU_MYINFO,
		eMYINFO_MENU_STAT,
		eMYINFO_MENU_PERSONAL_RECORD,
		eMYINFO_MENU_COURSE_RECORD,
		eMYINFO_MENU_MAX,
	}

	public MYINFO_MENU mSelectMenu = MYINFO_MENU.eMYINFO_MENU_MYINFO;

	public UI_MyInfo_StatBoard StatusRightBoarder;
}
