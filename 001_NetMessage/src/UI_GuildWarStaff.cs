/*
 * Three guild-war buttons that all pass the same history-popup command type to their base
 * constructors. One creates the history page when clicked. The other two flip flags on the shared
 * GuildWarMgr UI instance's mGuildWarBase. The reward button also reads its own flag in Draw and,
 * while it is set, draws a panel of win, lose and draw rewards from GuildWarMgr.
 */
using gs;
using System.Runtime.CompilerServices;
using UnityEngine;

// GuildWarHistoryPopupOpenBtn 클래스
public class UI_GuildWarHistoryPopupOpenBtn : Gui2ImgTextBtn
{
	public UI_GuildWarHistoryPopupOpenBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string aBtnText, float marginx, float marginy)
		: base(parent, "ios_guild_record_btn", "ios_guild_record_btn_click", 1.2f, aBtnText, "font20", gs.gsColor.FadeBlack, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.E_171_GUILDWAR_HISTORY_POPUP_COMMAND, 0.9f, true)
	{
		// Sets the normal text color to yellow and mTextDownColor to the same FadeBlack that the
		// base constructor receives.
		this.mTextColor = Color.yellow;
		this.mTextDownColor = gs.gsColor.FadeBlack;
	}

	public override void ClickAction()
	{
		// The history page is created before base.ClickAction runs; the new object is not kept
		// here.
		new UI_GuildWarHistoryPage(GuiManager.Instance.Canvas);
		base.ClickAction();
	}
}

// PrePareTimeHelpBtn 클래스
public class UI_PrePareTimeHelpBtn : Gui2ImgBtn
{
	public UI_PrePareTimeHelpBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_img_record_list_info", "ios_img_record_list_info", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.E_171_GUILDWAR_HISTORY_POPUP_COMMAND, 1f)
	{
	}

	public override void ClickAction()
	{
		bool show = true;
		// XOR with true flips the flag: false becomes true and true becomes false, so each click
		// toggles the tip dialog.
		Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.mGuildWarBase.mShowTipDialog ^= show;
		base.ClickAction();
	}
}

// GuildWarFightTimeRewardViewButton 클래스
public class UI_GuildWarFightTimeRewardViewButton : Gui2ImgBtn
{
	/// <summary>
	/// The field initializers look up these textures once per button instance, not on every Draw
	/// call.
	/// </summary>
	private TexInfo mRewardDialog = TaiManager.Instance.GetInfo("ios_guild_reward_btn_bg");
	private TexInfo mRewardGpMark = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
	private TexInfo mRewardStarMark = TaiManager.Instance.GetInfo("ios_img_main_cashmark");

	public UI_GuildWarFightTimeRewardViewButton(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_guild_reward_btn", "ios_guild_reward_btn_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.E_171_GUILDWAR_HISTORY_POPUP_COMMAND, 1f)
	{
	}

	public override void ClickAction()
	{
		bool show = true;
		// Flips the shared flag the same way; Draw below reads it on every call to decide whether
		// to show the reward panel.
		Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.mGuildWarBase.mShowFightTimeReward ^= show;
		base.ClickAction();
	}

	public override void Draw(Material mat)
	{
		// This one color is used for all three row labels.
		Color color = new Color(0.7411765f, 0.6745098f, 0.5568628f, 1f);
		if (Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.mGuildWarBase.mShowFightTimeReward)
		{
			// Each offset is multiplied by GuiControl.SCALE, so the panel keeps its layout
			// relative to mRect at any scale.
			TextureMgr.Instance.DrawInfo(this.mRewardDialog, new Vector2(this.mRect.x + 7f * GuiControl.SCALE, this.mRect.y + 32f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 25f * GuiControl.SCALE, this.mRect.y + 60f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2529", false), color, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.English);
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 25f * GuiControl.SCALE, this.mRect.y + 95f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2530", false), color, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.English);
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 25f * GuiControl.SCALE, this.mRect.y + 128f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2531", false), color, TextureMgr.AlignOPT.LEFT_MID, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.English);
			// The rows are win, lose and draw. Each amount sits at x+125, one unit below its label
			// (61 against 60, 96 against 95, 129 against 128). m_bStar from the matching desc data
			// picks the currency styling.
			this.DrawMoneyReward(Singleton<GuildWarMgr>.Instance.GetReward(NetMessage.eGUILDWAR_RESULT.WIN).ToString(), Singleton<GuildWarMgr>.Instance.GetRewardDescData(NetMessage.eGUILDWAR_RESULT.WIN).m_bStar, this.mRect.x + 125f * GuiControl.SCALE, this.mRect.y + 61f * GuiControl.SCALE);
			this.DrawMoneyReward(Singleton<GuildWarMgr>.Instance.GetReward(NetMessage.eGUILDWAR_RESULT.LOSE).ToString(), Singleton<GuildWarMgr>.Instance.GetRewardDescData(NetMessage.eGUILDWAR_RESULT.LOSE).m_bStar, this.mRect.x + 125f * GuiControl.SCALE, this.mRect.y + 96f * GuiControl.SCALE);
			this.DrawMoneyReward(Singleton<GuildWarMgr>.Instance.GetReward(NetMessage.eGUILDWAR_RESULT.DRAW).ToString(), Singleton<GuildWarMgr>.Instance.GetRewardDescData(NetMessage.eGUILDWAR_RESULT.DRAW).m_bStar, this.mRect.x + 125f * GuiControl.SCALE, this.mRect.y + 129f * GuiControl.SCALE);
		}
		// The button itself is drawn after the panel, whether or not the panel was drawn.
		base.Draw(mat);
	}

	private void DrawMoneyReward(string aReward, bool aStar, float aX, float aY)
	{
		// Amounts are light green by default and gold when aStar is set.
		Color orgColor = gs.gsColor.LightGreen;
		if (aStar)
		{
			orgColor = gs.gsColor.Gold;
		}
		// DrawFont returns the text's rect, and the mark is placed from it: 35 scaled units left
		// of rect.x and 10 below rect.y.
		Rect rect = TextureMgr.Instance.DrawFont("font20", aX, aY, aReward, orgColor, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.English);
		if (aStar)
		{
			TextureMgr.Instance.DrawInfo(this.mRewardStarMark, new Vector2(rect.x + -35f * GuiControl.SCALE, rect.y + 10f * GuiControl.SCALE), new Vector2(0.83f, 0.83f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
			// Returning here means exactly one mark is drawn, either the star mark or the GP mark.
			return;
		}
		TextureMgr.Instance.DrawInfo(this.mRewardGpMark, new Vector2(rect.x + -35f * GuiControl.SCALE, rect.y + 10f * GuiControl.SCALE), new Vector2(0.83f, 0.83f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
	}
}
