/*
 * Asks the player to accept a received friend request, naming the requester in the message. A
 * click on the left button sends a friend add request for that nick. While the box is open,
 * FriendManager holds it as RequestConfirmBox.
 */
using UnityEngine;

/// <summary>
/// Old GUI: asks before a received friend request is accepted; Yes sends the add request back.
/// </summary>
public class UI_RequestFriendConfirmMsgBox : UI_MessageBoxBase
{
	private FriendData mData;

	public UI_RequestFriendConfirmMsgBox(FriendData data, FriendManager.eFriendState eState)
		: base(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Friends_Request_Accept_Confirm"), data.strUserNick), false, eMsgBoxAlign.CENTER)
	{
		mData = data;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);

		Singleton<FriendManager>.Instance.RequestConfirmBox = this;
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked" && sender == leftButton)
		{
			// This is sent before base.RunEvent handles the click, so the request goes out first.
			Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD(mData.strUserNick);
		}
		base.RunEvent(sender, args);
	}

	public override void onDestroy()
	{
		// The reference is cleared only when it still points at this box, so a box registered
		// later is not dropped.
		if (Singleton<FriendManager>.Instance.RequestConfirmBox == this)
			Singleton<FriendManager>.Instance.RequestConfirmBox = null;
		base.onDestroy();
	}
}
