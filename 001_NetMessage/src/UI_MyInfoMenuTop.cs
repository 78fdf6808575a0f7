/*
 * Builds the top bar of the my-info menu from a back button and a button set for the chosen menu.
 * A back-key or gamepad button-0 release raises the same escape-window UI event that the back
 * button carries.
 */
using UnityEngine;
using NetMessage;
using gs;

//-----------------------------------------------------------------------------
// class	UI_MyInfoMenuTop
//-----------------------------------------------------------------------------
public class	UI_MyInfoMenuTop : UI_MenuTop
{
	public	UI_MyInfoMenuTop( GuiControl parent, MyInfoActionMgr.MYINFO_MENU eMenu )	:
		base( parent )
	{
		new UI_MainMenuTopBackBtn( this, "SOURCECODE_234", ConstEHeader.EHTYPE.ESCAPE_WINDOW );
		UI_MyInfoMenuTopBtnSet	buttonSet	= new UI_MyInfoMenuTopBtnSet( this, eMenu );
	}
	public override bool	OnKeyEvent( KeyEvent e )
	{
		if( e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up )
		{
			// Returning true marks the key as handled. Any other key falls through with false so
			// other controls can handle it.
			CSceneMgr.Instance.UIEvent( ConstEHeader.EHTYPE.ESCAPE_WINDOW, string.Empty );
			return true;
		}
		return false;
	}
}
