/*
 * A quit-confirmation popup that centres itself on its parent, sized to its background image, and
 * holds a more-games panel and two text buttons. RunEvent compares the event text against the same
 * "OK" and "Cancel" strings the buttons are built with. "OK" quits the application. "Cancel", or
 * releasing the back key or gamepad button 0, destroys the popup.
 */
using gs;
using UnityEngine;

public class UI_QuitOK : GuiControl
{
	
	private TexInfo mBGImg;
	protected Gui2ImgBtn leftButton;
	protected Gui2ImgBtn rightButton;
	

	public UI_QuitOK(GuiControl parent)
	{ 
		mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_01");
		// The control's rect is taken from the texture's own width and height, so the centre point
		// used in Draw matches the image.
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBGImg.Width, mBGImg.Height);
		Init(parent, info);
		
		//create controls
		UI_MoreGame moregame = new UI_MoreGame(this, TextureMgr.AlignOPT.CENTER_MID, 0, 0);
		
		leftButton = new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "OK", TextureMgr.AlignOPT.CENTER_BOT, -100, 63);
		rightButton = new UI_TextBtn(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "Cancel", TextureMgr.AlignOPT.CENTER_BOT, 100, 63);
	}

	public override void Draw(Material mat)
	{				
		TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f), new Vector2(1,1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		
		// The title is placed 115 units above the centre, scaled by SCALE so the offset grows and
		// shrinks with the screen scale.
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f - 115*TextureMgr.Instance.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_669"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f,true,-1,true,false);
		
		// The base call comes last so that child controls, including both buttons, are drawn over
		// the background and title.
		base.Draw(mat);
	}
	
	protected override void RunEvent(GuiControl sender, string args)
	{
		if(args == "Cancel")
		{
			Destroy(false);
		}
		else if(args == "OK")
		{
			Application.Quit();
		}
	}
	
	public override bool OnKeyEvent(KeyEvent e)
	{
		if( e.keyType == KeyEventType.BackKey_Up || KeyEventType.GamepadButton0_Up == e.keyType)
		{
			Destroy(false);			
			// Returning true marks the key as consumed; every other key returns false and is
			// passed on.
			return true;
		}

		return false;
	}
}
