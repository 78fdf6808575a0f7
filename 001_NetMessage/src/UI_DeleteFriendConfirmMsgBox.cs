/*
 * Asks before a friend is deleted. It registers itself in FriendManager while it exists. Yes
 * records the friend's uid and state with DeletedFriendMgr, and every event is then passed to the
 * base box.
 */
using UnityEngine;

/// <summary>
/// Old GUI: asks before a friend is deleted; Yes moves the friend to the block list.
/// </summary>
public class UI_DeleteFriendConfirmMsgBox : UI_MessageBoxBase
{
	private FriendData mData;
	private FriendManager.eFriendState mState;

	public UI_DeleteFriendConfirmMsgBox(FriendData data, FriendManager.eFriendState eState)
		: base(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Delete_Confirm"), data.strUserNick), false, eMsgBoxAlign.CENTER)
	{
		mData = data;
		mState = eState;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);

		// Registered so FriendManager can reach the open box; onDestroy removes it.
		Singleton<FriendManager>.Instance.DeleteConfirmBox = this;
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Only a click on the left button records the deletion.
		if (args == "clicked" && sender == leftButton)
		{
			Singleton<DeletedFriendMgr>.Instance.AddDeletedList(mData.uid, mState);
		}
		// Runs for every event, including the Yes click, after the record is made.
		base.RunEvent(sender, args);
	}

	public override void onDestroy()
	{
		// Clears the reference only if it still points to this box.
		if (Singleton<FriendManager>.Instance.DeleteConfirmBox == this)
			Singleton<FriendManager>.Instance.DeleteConfirmBox = null;
		base.onDestroy();
	}
}
