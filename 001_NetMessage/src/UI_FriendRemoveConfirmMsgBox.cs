/*
 * Builds a two-button confirm box and registers it as the friend manager's removal box. A click on
 * the left button hands the uid and state to DeletedFriendMgr before the base handler runs.
 * Destroying the box clears that registration.
 */
using UnityEngine;

/// <summary>
/// Old GUI: asks before a friend shown in the friend info page is removed; Yes moves the friend
/// to the block list.
/// </summary>
public class UI_FriendRemoveConfirmMsgBox : UI_MessageBoxBase
{
	/// <summary>
	/// Kept so the click can report which entry it was and which list state it came from.
	/// </summary>
	private long mUid;
	private FriendManager.eFriendState mState;

	public UI_FriendRemoveConfirmMsgBox(long uid, FriendManager.eFriendState eState)
		: base(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Remove_Confirm"), false, eMsgBoxAlign.CENTER)
	{
		mUid = uid;
		mState = eState;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);

		Singleton<FriendManager>.Instance.RemoveConfirmBox = this;
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked" && sender == leftButton)
		{
			Singleton<DeletedFriendMgr>.Instance.AddDeletedList(mUid, mState);
		}
		base.RunEvent(sender, args);
	}

	public override void onDestroy()
	{
		// A newer box may already have replaced this one in the manager; the identity check keeps
		// that one registered.
		if (Singleton<FriendManager>.Instance.RemoveConfirmBox == this)
			Singleton<FriendManager>.Instance.RemoveConfirmBox = null;
		base.onDestroy();
	}
}
