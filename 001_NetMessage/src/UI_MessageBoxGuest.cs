/*
 * Message box with two small side-by-side buttons, each raising the event type passed for it. The
 * buttons sit 105 units left and right of centre and are offset vertically by 97 units, or 135 for
 * the big box.
 */
using UnityEngine;

public class UI_MessageBoxGuest : UI_MessageBox
{
	public UI_MessageBoxGuest(string msg, string strGuest , string strJoin , ConstEHeader.EHTYPE eTypeGuest = (ConstEHeader.EHTYPE)ConstEHeader.EHTYPE.EH_NEW_LOGINGUEST, 
		ConstEHeader.EHTYPE eTypeJoin = (ConstEHeader.EHTYPE)ConstEHeader.EHTYPE.EH_NEW_LOGINGUEST, bool bigSize = false, eMsgBoxAlign align = eMsgBoxAlign.CENTER)
		: base(msg, bigSize, align)
	{
		float fMarginX = 0f;
		float fMarginY = 0f;
		
		if (!bigSize) {
			fMarginX = 105;
			fMarginY = 97;
		} else {
			fMarginX = 105;
			fMarginY = 135;
		}
		
		leftButton = new UI_MessageBoxSmallBtn(this, strGuest , "font20", Color.white, TextureMgr.AlignOPT.CENTER_MID, -fMarginX, fMarginY, eTypeGuest );
		rightButton = new UI_MessageBoxSmallBtn(this, strJoin , "font20", Color.white, TextureMgr.AlignOPT.CENTER_MID, fMarginX, fMarginY, eTypeJoin  );
	}
}
