/*
 * A message-box button with a localized label whose click removes the message box through CUtil.
 */
using UnityEngine;

public class UI_LowMemoryClose : Gui2ImgTextBtn
{
	/// <summary>
	/// Uses fixed normal and clicked textures, font20 and black text, and passes the
	/// MESSAGEBOX_CLOSE header type to the base button.
	/// </summary>
	public
		UI_LowMemoryClose(GuiControl parent,
						  TextureMgr.AlignOPT alignOpt,
						  float marginx, float marginy)
	: base(parent,
		   "ios_btn_popup_01_normal",
		   "ios_btn_popup_01_click",
		   Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_792"),
		   "font20",
		   Color.black,
		   alignOpt,
		   marginx,
		   marginy,
		   ConstEHeader.EHTYPE.MESSAGEBOX_CLOSE,
		   0.8f)
	{

	}

	public
		override void ClickAction()
	{
		CUtil.Instance.RemoveMessageBox();
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
	}

}
