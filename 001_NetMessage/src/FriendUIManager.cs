/// <summary>
/// State of the old GUI friend popup: which list it shows, which platform its invite tab is on,
/// how far each list has been filled, and its root and background controls while it is open.
/// </summary>
public class FriendUIManager : Singleton<FriendUIManager>
{
	public enum eFRIEND_POPUP_TYPE
	{
		RECOMMEND,
		RECV_REQUEST,
		INVITATION_CODE,
		INVITE,
		DELETE_LIST,
	}

	public enum eFRIEND_POPUP_INVITE_TYPE
	{
		eHUB,
		eFACEBOOK,
		eETC,
	}

	public eFRIEND_POPUP_TYPE PopupType = eFRIEND_POPUP_TYPE.RECOMMEND;
	public eFRIEND_POPUP_INVITE_TYPE InviteType = eFRIEND_POPUP_INVITE_TYPE.eHUB;

	public int RecvRequestFriendCount = 0;
	public int InviteFriendCount = 0;
	/// <summary>
	/// Rows one fill of the received and invite lists adds.
	/// </summary>
	public int RecvRequestUpdateCount = 30;
	public int InviteUpdateCount = 30;

	public UI_FriendAddPopupBg RootControl = null;
	public UI_FriendAddPopupBg BGControl = null;
}
