using UnityEngine;

/// <summary>
/// Old GUI: picks the tee of the player's guild war round: the tees of the course one after the
/// other, then random.
/// </summary>
public class UI_GuildWarBaseTeeSelect : Gui2ImgBtn
{
	public UI_GuildWarBaseTeeSelect(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_guild_tee_select_bg", "ios_guild_tee_select_bg", alignOpt, marginx, marginy)
	{
	}

	/// <summary>
	/// Tee 0 to MAX_TEE_COUNT - 1, and MAX_TEE_COUNT for a random tee.
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();
		GuildWarRoundingActionMgr rounding = Singleton<GuildWarMgr>.Instance.m_GuildWarRoundingActionMgr;
		rounding.mSelectedTee = (rounding.mSelectedTee + 1) % (gs.CConst.MAX_TEE_COUNT + 1);
		Singleton<GuildWarMgr>.Instance.m_bRoundingTimeTeeRandom = (rounding.mSelectedTee == gs.CConst.MAX_TEE_COUNT);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		int tee = Singleton<GuildWarMgr>.Instance.m_GuildWarRoundingActionMgr.mSelectedTee;
		string text = (tee < 0) ? "-" : (tee >= gs.CConst.MAX_TEE_COUNT) ? "?" : (tee + 1) + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_T", true);
		TextureMgr.Instance.DrawFont("font30_Main", mRect.center.x, mRect.center.y, text, Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}
}
