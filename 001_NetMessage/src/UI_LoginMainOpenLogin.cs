/*
 * Login button whose click does nothing. It draws the client version text, "Ver" followed by
 * CL_STR_VERSION_, at its own top-left corner over the button images.
 */
using UnityEngine;
using gs;

public class UI_LoginMainOpenLogin : Gui2ImgBtn
{
	public UI_LoginMainOpenLogin( GuiControl parent , float marginx, float marginy)
		: base(parent, "ios_btn_login2_normal", "ios_btn_login2_click", TextureMgr.AlignOPT.CENTER_TOP, marginx, marginy, (ConstEHeader.EHTYPE)ConstEHeader.EHTYPE.EH_NEW_LOGINGUEST)
	{
	}
	
	public override void ClickAction()
	{
		
	}
	
	public override void Draw(Material mat)
	{
		float fScale = TextureMgr.Instance.SCALE;
		float fMarginY = GuiManager.Instance.MarginY;

		base.Draw (mat);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 0 * fScale, mRect.y + 0 * fScale, "Ver" + CConst.CL_STR_VERSION_  , Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true);
	}
}
