/*
 * Full-screen container holding only a centred UI_LoginBtnMainClose with zero margins, tagged
 * EH_CLOSE_BTN.
 */
using UnityEngine;
using gs;

public class UI_LoginMainCloseBtnSet : GuiControl
{
	public UI_LoginMainCloseBtnSet( GuiControl parent )
	{

		OriginalInfo pAdjRect = TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height));
		Init(parent, pAdjRect);
		
		new UI_LoginBtnMainClose( this, 0f , 0f, ConstEHeader.EHTYPE.EH_CLOSE_BTN);
	}
	
}
