/*
 * A friend-popup type button that selects the invitation-code list. On click it picks the invite
 * type and the friend platform from the build kind, then runs the base click handling.
 */
using UnityEngine;

public class UI_FriendInvitationCodeBtn : UI_FriendAddPopupTypeBtnBase
{
	public UI_FriendInvitationCodeBtn( GuiControl parent , TextureMgr.AlignOPT alignOpt , string strImgName , string strDesc , float marginx , float marginy )
	: base( parent , alignOpt , strImgName , strDesc , marginx , marginy )
	{

	}

	public override void ClickAction()
	{
		Singleton<FriendUIManager>.Instance.PopupType = FriendUIManager.eFRIEND_POPUP_TYPE.INVITATION_CODE;
		// Facebook builds get the eETC invite type and the Facebook platform. Every other build
		// gets the hub invite type and the general-friend platform.
		Singleton<FriendUIManager>.Instance.InviteType = BuildInfo.IsFaceBookGame()?
			FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eETC : FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eHUB;
		Singleton<CommunityMgr>.Instance.PlatformType = BuildInfo.IsFaceBookGame() ?
			gs.eFRIEND_PLAFORM_TYPE.FACEBOOK_FRIEND : gs.eFRIEND_PLAFORM_TYPE.GENERAL_FRIEND;
		base.ClickAction();
	}
}
