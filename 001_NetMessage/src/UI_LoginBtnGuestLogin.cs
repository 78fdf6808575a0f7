/*
 * Guest login button whose click opens a two-button guest dialog. The wording and the second
 * button's event depend on whether a guest login is recorded on this device.
 */
using UnityEngine;

public class UI_LoginBtnGuestLogin : Gui2ImgBtn
{
	public UI_LoginBtnGuestLogin(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_login_guest_normal", "ios_btn_login_guest_click", alignOpt, marginx, marginy, (ConstEHeader.EHTYPE)ConstEHeader.EHTYPE.EH_NEW_LOGINGUEST)
	{
		
	}
	
	public override void ClickAction()
	{
		// A DeviceLoginData value of 1 picks texts 343 and 345 and the EH_NEW_LOGINGUEST event.
		// Any other value, including the default 0 when the key is missing, picks 342 and 346 and
		// EH_LOGIN.
		int isGuest = PlayerPrefs.GetInt ("DeviceLoginData", 0);
		
		if (isGuest == 1) {
			new UI_MessageBoxGuest (Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_343" ), 
				Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_344" ),
				Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_345" ), (ConstEHeader.EHTYPE) ConstEHeader.EHTYPE.EH_LOGIN_ACCEPT, (ConstEHeader.EHTYPE) ConstEHeader.EHTYPE.EH_NEW_LOGINGUEST);
		} else {
			new UI_MessageBoxGuest (Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_342" ),
				Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_344" ),
				Singleton<LocalizedMgr>.Instance.GetLocalText ( "SOURCECODE_346" ), (ConstEHeader.EHTYPE) ConstEHeader.EHTYPE.EH_LOGIN_ACCEPT,(ConstEHeader.EHTYPE) ConstEHeader.EHTYPE.EH_LOGIN);
		}
	}
	
}
