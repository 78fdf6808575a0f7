/*
 * A button on the trophy completion message box. After the base click it removes the message box
 * and opens the trophy room on the main canvas.
 */
using gs;
using UnityEngine;

public class UI_TrophyCompleteMsgBoxTrophyroomMoveBtn : Gui2ImgTextBtn
{
	public UI_TrophyCompleteMsgBoxTrophyroomMoveBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, eType, 0.8f, false)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		CUtil.Instance.RemoveMessageBox(null);
		new UI_TrophyRoom(GuiManager.Instance.Canvas);
	}
}
