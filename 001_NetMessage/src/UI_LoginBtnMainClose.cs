/*
 * Close button that uses the login background as both base images and draws a separate normal or
 * pressed button image on top of it.
 */
using UnityEngine;

public class UI_LoginBtnMainClose : Gui2ImgBtn
{
	private TexInfo mMainCloseImg;
	private TexInfo mMainCloseImgClick;
	
	public UI_LoginBtnMainClose(GuiControl parent, float marginx, float marginy , ConstEHeader.EHTYPE eType)
		: base(parent, "ios_img_login_bg", "ios_img_login_bg", TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, eType)
	{
		mMainCloseImg = TaiManager.Instance.GetInfo ("ios_btn_login_normal");
		mMainCloseImgClick = TaiManager.Instance.GetInfo ("ios_btn_login_click");
	}
	
	public override void Draw(Material mat)
	{
		float fScale = TextureMgr.Instance.SCALE;
		base.Draw (mat);
		
		// mMouseDown picks the pressed image. Both images sit 95 by 65 scaled units from the
		// control's top-left and are drawn after base, so they appear over the background.
		if (mMouseDown)
			TextureMgr.Instance.DrawInfo ( mMainCloseImgClick, new Vector2(mRect.x + 95*fScale,mRect.y + 65*fScale),new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		else
			TextureMgr.Instance.DrawInfo ( mMainCloseImg, new Vector2(mRect.x + 95*fScale,mRect.y + 65*fScale),new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
	}
	
}
