/*
 * An image button that starts a friend search. It is drawn at 0.8 image scale with a black
 * localized label over it. A click refuses to search when the player already has 100 or more
 * friends. In that case it shows an OK message box and returns before the base click handling, the
 * log line or the search request.
 */
using UnityEngine;

public class UI_FriendFindBtn2 : Gui2ImgBtn
{
	public UI_FriendFindBtn2( GuiControl parent , TextureMgr.AlignOPT alignOpt , float marginx , float marginy )
	: base( parent , "ios_btn_friend_normal" , "ios_btn_friend_click" , alignOpt , marginx , marginy , ConstEHeader.EHTYPE.FROM_USER , 1f )
	{
		mImgScale = 0.8f;
	}

	public override void Draw( UnityEngine.Material mat )
	{
		float fScale = TextureMgr.Instance.SCALE;
		base.Draw( mat );

		// The label is centred on a point 20 scaled units left and 10 up from the button centre,
		// drawn at 0.8 font scale.
		TextureMgr.Instance.DrawFont( "font30", mRect.x + mRect.width / 2f - 20 * fScale, mRect.y + mRect.height / 2f - 10 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_280"), UnityEngine.Color.black
			, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true );
	}

	public override void ClickAction()
	{
		// The limit is inclusive: exactly 100 friends already blocks the search.
		if (Singleton<FriendManager>.Instance.GetMyFriends.Count >= 100) {
			CUtil.Instance.CreateMessageBoxOK (Singleton<LocalizedMgr>.Instance.GetLocalText ("SOURCECODE_285"), ConstEHeader.EHTYPE.FROM_USER, null);
			return;
		}

		base.ClickAction();
		Singleton<LogManager>.Instance.LogUnity( "Find to Friend" );
		Singleton<FriendManager>.Instance.SendFindFriend();
	}
}
