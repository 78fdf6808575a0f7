/*
 * Shows a promotion popup for 1-vs-1 or multi play. The type given to the constructor decides, in
 * Excute, the text, the artwork and a button whose event enters the matching match mode and
 * destroys the popup. Back or gamepad button 0 confirms, which destroys the current queued popup
 * and then dequeues it.
 */
using UnityEngine;
using NetMessage;

public class UI_MultiGuidePopup : PopupBase
{
	/// <summary>
	/// MAXCOUNT has no branch in Excute, so a popup of that type shows only the background and
	/// close button.
	/// </summary>
	public enum GAME_TYPE
	{
		PVP,
		MULTI,
		MAXCOUNT,
	}
	
	private TexInfo mBG;
	private TexInfo mBG2;
	
	private string mText;
	
	private GAME_TYPE mType;
	
	public UI_MultiGuidePopup(GAME_TYPE type)
	{
		mType = type;
	}
	
	public override void Excute()
	{
		base.Excute ();

		mBG = TaiManager.Instance.GetInfo( "ios_img_popup_cashshop_bg");
		new UI_ArchiveClearMsgBoxCloseBtn( this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", TextureMgr.AlignOPT.CENTER_MID, 420, - 250);
		
		if( mType == GAME_TYPE.PVP )
		{
			mText = LocalizedMgr.Instance.GetLocalText("SOURCECODE_733");
			new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", LocalizedMgr.Instance.GetLocalText("SOURCECODE_735"), "GOPVP", TextureMgr.AlignOPT.CENTER_MID, 0, 190 );
			mBG2 = TaiManager.Instance.GetInfo( "ios_img_gamemode_ad_popup_1vs1" );
			
		}
		else if( mType == GAME_TYPE.MULTI )
		{
			mText = LocalizedMgr.Instance.GetLocalText("SOURCECODE_736");
			new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", LocalizedMgr.Instance.GetLocalText("SOURCECODE_734"), "GOMULTI", TextureMgr.AlignOPT.CENTER_MID, 0, 190 );
			
			mBG2 = TaiManager.Instance.GetInfo( "ios_img_gamemode_ad_popup_multi" );
		}
	}
	
	public override void Confirm ()
	{
		base.Confirm ();
		PopUpQueMgr.Instance.DestoryCurpopup();
	}
	
	public override bool OnKeyEvent(KeyEvent e)
	{

		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Confirm();
			PopUpQueMgr.Instance.Dequeue();
			return true;
		}
		return false;
	}
	
	public override void Draw (Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(mRect, new Color32(0, 0, 0, 128));
		TextureMgr.Instance.DrawInfo( mBG, (Screen.width / 2), (Screen.height / 2), TextureMgr.AlignOPT.CENTER_MID );
		
		// Artwork sits 35 scaled units above screen centre and the text 100 below it.
		TextureMgr.Instance.DrawInfo( mBG2, Screen.width / 2, Screen.height / 2 - ((45 - 10) * TextureMgr.Instance.SCALE), TextureMgr.AlignOPT.CENTER_MID );
		TextureMgr.Instance.DrawFont("font20", Screen.width / 2, Screen.height / 2 + (90f + 10f) * TextureMgr.Instance.SCALE, mText, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		
		base.Draw (mat);
	}
	
	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "GOPVP")
		{
			CPlayerManager.EnterOneToOneMatch();
			Destroy();
		}
		else if (args == "GOMULTI")
		{
			CPlayerManager.EnterMultiMatch();
			Destroy();
		}
	}
}
