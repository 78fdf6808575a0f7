using UnityEngine;

/// <summary>
/// A button of a help page that the page draws last, over the texts.
/// </summary>
public class UI_HelpMsgDetailBtn : Gui2ImgBtn
{
	public UI_HelpMsgDetailBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy)
	{
	}
}
