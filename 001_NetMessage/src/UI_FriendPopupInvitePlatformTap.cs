/*
 * A platform tab button in the invite popup. Building it resets the shared invite type to hub and
 * the platform to general friend, whatever this tab's own eType is. A click requests Facebook
 * friends through HUB2 for a Facebook tab. It then refreshes the scroll when the parent is a
 * UI_FriendAddPopupBg.
 */
using UnityEngine;

public class UI_FriendPopupInvitePlatformTap : Gui2ImgBtn
{
	
	public FriendUIManager.eFRIEND_POPUP_INVITE_TYPE eType;

	public UI_FriendPopupInvitePlatformTap( GuiControl parent , string imgName , string downImage , FriendUIManager.eFRIEND_POPUP_INVITE_TYPE type , TextureMgr.AlignOPT alignOpt , float marginx , float marginy )
		: base(parent , imgName , downImage , alignOpt , marginx , marginy , ConstEHeader.EHTYPE.FROM_USER , 1f )
	{
		eType = type;
		Singleton<FriendUIManager>.Instance.InviteType = FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eHUB;

		Singleton<CommunityMgr>.Instance.PlatformType = gs.eFRIEND_PLAFORM_TYPE.GENERAL_FRIEND;
	}

	public override void ClickAction()
	{
		base.ClickAction();

		if( eType == FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eFACEBOOK )
		{
			HUB2.RequestFBFriend();
		}
		else if( eType == FriendUIManager.eFRIEND_POPUP_INVITE_TYPE.eHUB )
		{
			
		}

		// refresh
		UI_FriendAddPopupBg root = mParentControl as UI_FriendAddPopupBg;

		if( root != null )
		{
			root.RefreshScroll();
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw( mat );
		float fScale = TextureMgr.Instance.SCALE;

	}
}
