/*
 * Holds the two action buttons of the stat board. The apply button hands off to its parent board
 * to send the allocation packet. The recommend button asks the my-info manager's right-side status
 * border to fill in recommended ability values.
 */
using UnityEngine;
using NetMessage;
using gs;


//-----------------------------------------------------------------------------
// class	UI_StatusApplyBtn
//-----------------------------------------------------------------------------
public class	UI_StatusApplyBtn	: Gui2ImgBtnType4
{
	public UI_StatusApplyBtn( GuiControl parent,
							TextureMgr.AlignOPT alignOpt,
							string text, string fontName,
							Color textColor, Color textDownColor,
							float marginx, float marginy,
							ConstEHeader.EHTYPE  eType
						)		:
	base( parent, alignOpt, text, fontName, textColor, textDownColor, marginx, marginy, eType )
	{
	}
	public override void ClickAction()
	{
		// The cast assumes the button sits directly under a UI_MyInfo_StatBoard.
		UI_MyInfo_StatBoard	board	= this.mParentControl as UI_MyInfo_StatBoard;
		board.SendPacket();
	}
}
//-----------------------------------------------------------------------------
// class	UI_StatusRecommendBtn
//-----------------------------------------------------------------------------
public	class	UI_StatusRecommendBtn	: Gui2ImgBtnType5
{
	public UI_StatusRecommendBtn( GuiControl parent,
							TextureMgr.AlignOPT alignOpt,
							string text, string fontName,
							Color textColor, Color textDownColor,
							float marginx, float marginy,
							ConstEHeader.EHTYPE  eType
						)		:
	base( parent, alignOpt, text, fontName, textColor, textDownColor, marginx, marginy, eType )
	{
	}
	public override void ClickAction()
	{
		// Clicking does nothing while the manager has no right-side status border.
		if( Singleton<MyInfoActionMgr>.Instance.StatusRightBoarder != null )
		{
			Singleton<MyInfoActionMgr>.Instance.StatusRightBoarder.SetRecommendAbility();
		}
	}
}
