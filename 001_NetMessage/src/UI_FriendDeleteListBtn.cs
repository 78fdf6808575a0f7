/*
 * A friend-popup type button that selects the deleted-friends list. On click it stores the
 * DELETE_LIST popup type, the hub invite type and the general-friend platform, then runs the base
 * click handling.
 */
using UnityEngine;

public class UI_FriendDeleteListBtn : UI_FriendAddPopupTypeBtnBase
{
	public UI_FriendDeleteListBtn( GuiControl parent , TextureMgr.AlignOPT alignOpt , string strImgName , string strDesc , float marginx , float marginy )
	: base( parent , alignOpt , strImgName , strDesc , marginx , marginy )
	{

	}

	public override void ClickAction()
	{
		Singleton<FriendUIManager>.Instance.PopupType = FriendUIManager.eFRIEND_POPUP_TYPE.DELETE_LIST;
		Singleton<FriendUIManager>.Instance.InviteType = FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eHUB;
		Singleton<CommunityMgr>.Instance.PlatformType = gs.eFRIEND_PLAFORM_TYPE.GENERAL_FRIEND;
		base.ClickAction();
	}

}
