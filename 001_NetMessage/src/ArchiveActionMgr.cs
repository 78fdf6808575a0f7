/*
 * Holds shared references to archive UI panels, the selected friend and the selected archive menu,
 * so other code can reach them through the singleton; it contains no logic of its own.
 */
using UnityEngine;

public class ArchiveActionMgr : Singleton<ArchiveActionMgr>
{
	public UI_Archive mArchiveMain;
	public UI_Archive_ClearBoard mClearBoard;
	public UI_Archive_SelectFriendInfoClose mSelectFriendCloseBtn;
	public FriendData mSelectFriendData;
	public UI_Archive_FriendBoard mFriendBoard;
	public UI_Archive_SelectFriend mSelectFriendBox;
	public bool mFromSendMail;

	public FriendData SelectFriendData{
		get{return mSelectFriendData;}
		set{mSelectFriendData = value;}
	}

	public enum ARCHIVE_MENU{
		eARCHIVE_MENU_PROGRESS,
		eARCHIVE_MENU_CLEAR,
		eARCHIVE_MENU_FRIEND,
		eARCHIVE_MENU_MAX,
	}
	public ARCHIVE_MENU mSelectMenu = ARCHIVE_MENU.eARCHIVE_MENU_PROGRESS;

	

}
