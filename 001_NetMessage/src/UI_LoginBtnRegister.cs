/*
 * Sign-up button that ignores clicks while CUtil reports a login in progress and otherwise only
 * logs the click.
 */
using UnityEngine;

public class UI_LoginBtnRegister : Gui2ImgBtn
{
	public UI_LoginBtnRegister(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_login_signup_normal", "ios_btn_login_signup_click", alignOpt, marginx, marginy, (ConstEHeader.EHTYPE)ConstEHeader.EHTYPE.EH_NEW_LOGINGUEST)
	{
		
	}
	
	public override void ClickAction()
	{
		if(CUtil.Instance.mLoging == true)
			return;

		Singleton<LogManager>.Instance.LogUnity ("Register");
	}
	
}
