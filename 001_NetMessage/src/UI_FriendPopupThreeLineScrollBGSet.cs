/*
 * One scroll row, laid out as 570 by 120 through TextureMgr.AdjRect, holding up to three cells.
 * The FriendData constructor makes a friend cell for each entry. The hub-data constructor reads a
 * parallel list of button types. It turns friend entries into friend cells and the other types
 * into special buttons with their normal and click textures. Cells sit at x offsets of i*176, so
 * three cells start at 0, 176 and 352.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_FriendPopupThreeLineScrollBGSet : GuiControl
{

	private string 				_strNick;
	private TexInfo 			_texNation;
	private TexInfo 			_texDefault;
	private TexInfo 			_texProfile;
	private TexInfo				_texProfileSocial;
	
	private int 				_nGrade;
	private int 				_nLevel;

	public UI_FriendPopupThreeLineScrollBGSet(GuiControl parent, List<FriendData> data, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		OriginalInfo info = TextureMgr.AdjRect( parent , alignOpt, marginx, marginy , 570 , 120 );
		Init(parent , info );

		for( int i = 0 ; i < data.Count ; ++i )
		{
			new UI_FriendPopupThreeLineScrollBG( this , data[ i ] , alignOpt , ( i * 176 ) , 0 );
		}
	}
	public UI_FriendPopupThreeLineScrollBGSet(GuiControl parent, List<FriendHubData> data, List<eFriendListBtnType> btnType, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		OriginalInfo info = TextureMgr.AdjRect( parent , alignOpt, marginx, marginy , 570 , 120 );
		Init(parent , info );

		for( int i = 0 ; i < data.Count ; ++i )
		{
			// btnType is indexed alongside data, so it needs at least data.Count entries.
			if( btnType[i] == eFriendListBtnType.eBtnType_Friend )
			{
				new UI_FriendPopupThreeLineScrollBG( this , data[ i ] , alignOpt , ( i * 176 ) , 0 );
			}
			else if( btnType[ i ] == eFriendListBtnType.eBtnType_Linkage )
			{
				new UI_FriendPopupThreeLineScrollSpecialBtn( this , "ios_img_friend_syncfacebook_normal" , "ios_img_friend_syncfacebook_click" , btnType[ i ] , alignOpt , ( i * 176 ) , 0);
			}
			else if( btnType[ i ] == eFriendListBtnType.eBtnType_MoreFriend )
			{
				new UI_FriendPopupThreeLineScrollSpecialBtn( this , "ios_img_friend_invitelistplus" , "ios_img_friend_invitelistplus_click" , btnType[ i ] , alignOpt , ( i * 176 ) , 0);
			}
			else if( btnType[ i ] == eFriendListBtnType.eBtnType_SendEMail )
			{
				new UI_FriendPopupThreeLineScrollSpecialBtn( this , "ios_img_friend_invite_mail_normal" , "ios_img_friend_invite_mail_click" , btnType[ i ] , alignOpt , ( i * 176 ) , 0);
			}
			else if( btnType[ i ] == eFriendListBtnType.eBtnType_SendKakao )
			{
				new UI_FriendPopupThreeLineScrollSpecialBtn( this , "ios_img_friend_invite_sns_normal" , "ios_img_friend_invite_sns_click" , btnType[ i ] , alignOpt , ( i * 176 ) , 0);
			}
			else if( btnType[ i ] == eFriendListBtnType.eBtnType_SendSMS )
			{
				new UI_FriendPopupThreeLineScrollSpecialBtn( this , "ios_img_friend_invite_android_normal" , "ios_img_friend_invite_android_click" , btnType[ i ] , alignOpt , ( i * 176 ) , 0);
			}
			else
			{
				// An unmatched type is only logged. No cell is created, which leaves its slot
				// empty.
				Singleton<LogManager>.Instance.LogError("[les] undefined btnType : " + btnType[i]);
			}
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
	}
}
