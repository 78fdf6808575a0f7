/*
 * A text button with yellow text that turns fade-black while pressed; its click opens the guild
 * war member window on the canvas.
 */
using UnityEngine;

/// <summary>
/// Old GUI: opens the member window of the guild war page shown.
/// </summary>
public class UI_GuildMemberInfoOpenBtn : Gui2ImgTextBtn
{
	public UI_GuildMemberInfoOpenBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text, float marginx, float marginy)
		: base(parent, "ios_guild_record_btn", "ios_guild_record_btn_click", 1.2f, text, "font20", gs.gsColor.FadeBlack, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE, 0.9f, true)
	{
		mTextColor = Color.yellow;
		mTextDownColor = gs.gsColor.FadeBlack;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		// The window is kept on GuildWarMgr, so a click while it is set opens no second copy.
		if (Singleton<GuildWarMgr>.Instance.mGuildWarMemberInfoPopup == null)
		{
			Singleton<GuildWarMgr>.Instance.mGuildWarMemberInfoPopup = new UI_GuildWarMemberInfo(GuiManager.Instance.Canvas);
		}
	}
}
