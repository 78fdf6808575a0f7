/*
 * Draws a help panel listing, for six item ranks from ULTIMATE down to NORMAL, which compose
 * option grades can appear when paying with COIN and with GOLD. Draw paints the background,
 * headers and rank icons, then calls DrawComposeGrade once per rank and money type. Each call
 * reads a weapon compose price from EnchantManager and draws an icon for every grade whose rate is
 * above zero. Prices are queried on every Draw, so the panel reflects whatever EnchantManager
 * holds during that frame. Any tap closes the page.
 */
using gs;
using UnityEngine;

public class UI_ComposeTypeHelpPage : GuiControl {
	/// <summary>
	/// Sizes the control to the background texture and centers it on the canvas; no compose data is
	/// read here.
	/// </summary>
	public UI_ComposeTypeHelpPage() {
		this.mBG = TaiManager.Instance.GetInfo("info2_infobg");
		OriginalInfo adjRange = TextureMgr.AdjRect(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)this.mBG.Width, (float)this.mBG.Height);
		this.Init(GuiManager.Instance.Canvas, adjRange);
	}

	public override void Draw(Material mat) {
		TextureMgr.Instance.DrawInfo(this.mBG, this.mRect.x, this.mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + this.mRect.width * 0.5f, this.mRect.y + 42f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1196", false), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 87f * GuiControl.SCALE, this.mRect.y + 105f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1199", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 260f * GuiControl.SCALE, this.mRect.y + 105f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1175", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 454f * GuiControl.SCALE, this.mRect.y + 105f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1176", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		// Rank icons are spaced 52 units apart, from y 145 to 405 in unscaled units, with the top
		// rank first. The grade rows start 6 units higher at 139 and use the same 52-unit steps,
		// so each grade row sits beside its rank icon.
		TextureMgr.Instance.DrawItemGrade(this.mRect.x + 41f * GuiControl.SCALE, this.mRect.y + 145f * GuiControl.SCALE, NetMessage.eITEM_RANK.ULTIMATE_RANK, new Vector2(1f, 1f));
		TextureMgr.Instance.DrawItemGrade(this.mRect.x + 41f * GuiControl.SCALE, this.mRect.y + 197f * GuiControl.SCALE, NetMessage.eITEM_RANK.LEGEND_RANK, new Vector2(1f, 1f));
		TextureMgr.Instance.DrawItemGrade(this.mRect.x + 41f * GuiControl.SCALE, this.mRect.y + 249f * GuiControl.SCALE, NetMessage.eITEM_RANK.UNIQUE_RANK, new Vector2(1f, 1f));
		TextureMgr.Instance.DrawItemGrade(this.mRect.x + 41f * GuiControl.SCALE, this.mRect.y + 301f * GuiControl.SCALE, NetMessage.eITEM_RANK.RARE_RANK, new Vector2(1f, 1f));
		TextureMgr.Instance.DrawItemGrade(this.mRect.x + 41f * GuiControl.SCALE, this.mRect.y + 353f * GuiControl.SCALE, NetMessage.eITEM_RANK.ADVANCED_RANK, new Vector2(1f, 1f));
		TextureMgr.Instance.DrawItemGrade(this.mRect.x + 41f * GuiControl.SCALE, this.mRect.y + 405f * GuiControl.SCALE, NetMessage.eITEM_RANK.NORMAL_RANK, new Vector2(1f, 1f));
		// The y argument is already scaled here because DrawComposeGrade adds it to mRect.y
		// without scaling it again. The COIN and GOLD calls share the same six rows and differ
		// only in their horizontal offset.
		this.DrawComposeGrade(139f * GuiControl.SCALE, NetMessage.eITEM_RANK.ULTIMATE_RANK, NetMessage.eMONEY_TYPE.COIN);
		this.DrawComposeGrade(191f * GuiControl.SCALE, NetMessage.eITEM_RANK.LEGEND_RANK, NetMessage.eMONEY_TYPE.COIN);
		this.DrawComposeGrade(243f * GuiControl.SCALE, NetMessage.eITEM_RANK.UNIQUE_RANK, NetMessage.eMONEY_TYPE.COIN);
		this.DrawComposeGrade(295f * GuiControl.SCALE, NetMessage.eITEM_RANK.RARE_RANK, NetMessage.eMONEY_TYPE.COIN);
		this.DrawComposeGrade(347f * GuiControl.SCALE, NetMessage.eITEM_RANK.ADVANCED_RANK, NetMessage.eMONEY_TYPE.COIN);
		this.DrawComposeGrade(399f * GuiControl.SCALE, NetMessage.eITEM_RANK.NORMAL_RANK, NetMessage.eMONEY_TYPE.COIN);
		this.DrawComposeGrade(139f * GuiControl.SCALE, NetMessage.eITEM_RANK.ULTIMATE_RANK, NetMessage.eMONEY_TYPE.GOLD);
		this.DrawComposeGrade(191f * GuiControl.SCALE, NetMessage.eITEM_RANK.LEGEND_RANK, NetMessage.eMONEY_TYPE.GOLD);
		this.DrawComposeGrade(243f * GuiControl.SCALE, NetMessage.eITEM_RANK.UNIQUE_RANK, NetMessage.eMONEY_TYPE.GOLD);
		this.DrawComposeGrade(295f * GuiControl.SCALE, NetMessage.eITEM_RANK.RARE_RANK, NetMessage.eMONEY_TYPE.GOLD);
		this.DrawComposeGrade(347f * GuiControl.SCALE, NetMessage.eITEM_RANK.ADVANCED_RANK, NetMessage.eMONEY_TYPE.GOLD);
		this.DrawComposeGrade(399f * GuiControl.SCALE, NetMessage.eITEM_RANK.NORMAL_RANK, NetMessage.eMONEY_TYPE.GOLD);
		base.Draw(mat);
	}

	/// <summary>
	/// Draws up to five grade icons in one row at height y. A grade with a zero rate leaves an
	/// empty slot instead of shifting the later icons left, because column advances whether or not
	/// an icon was drawn.
	/// </summary>
	private void DrawComposeGrade(float y, NetMessage.eITEM_RANK rank, NetMessage.eMONEY_TYPE moneyType) {
		// Only GOLD is shifted 200 units right; any other money type is drawn in the left block
		// starting at offset 0.
		int offsetX = (moneyType != NetMessage.eMONEY_TYPE.GOLD) ? 0 : 200;
		// The item type is fixed to WEAPON regardless of any selected item, so the chart shows
		// weapon compose data only.
		ComposePrice composePrice = Singleton<EnchantManager>.Instance.GetComposePrice(NetMessage.eITEM_TYPE.WEAPON, rank, moneyType);
		int column = 0;
		if (composePrice.mGradeRate[EnchantManager.eComposeOptionGrade.SS_RANK] > 0f) {
			// Slot x is 161 + offsetX + 40 * column before scaling. For GOLD, the A grade at
			// column 2 lands at 161 + 200 + 80 = 441; for COIN, the SS grade at column 0 lands at
			// 161.
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.SS_RANK), this.mRect.x + (float)(161 + offsetX + 40 * column) * GuiControl.SCALE, this.mRect.y + y, TextureMgr.AlignOPT.LEFT_TOP);
		}
		column++;
		if (composePrice.mGradeRate[EnchantManager.eComposeOptionGrade.S_RANK] > 0f) {
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.S_RANK), this.mRect.x + (float)(161 + offsetX + 40 * column) * GuiControl.SCALE, this.mRect.y + y, TextureMgr.AlignOPT.LEFT_TOP);
		}
		column++;
		if (composePrice.mGradeRate[EnchantManager.eComposeOptionGrade.A_RANK] > 0f) {
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.A_RANK), this.mRect.x + (float)(161 + offsetX + 40 * column) * GuiControl.SCALE, this.mRect.y + y, TextureMgr.AlignOPT.LEFT_TOP);
		}
		column++;
		if (composePrice.mGradeRate[EnchantManager.eComposeOptionGrade.B_RANK] > 0f) {
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.B_RANK), this.mRect.x + (float)(161 + offsetX + 40 * column) * GuiControl.SCALE, this.mRect.y + y, TextureMgr.AlignOPT.LEFT_TOP);
		}
		column++;
		if (composePrice.mGradeRate[EnchantManager.eComposeOptionGrade.C_RANK] > 0f) {
			TextureMgr.Instance.DrawInfo(EnchantManager.GetGradeTex(EnchantManager.eComposeOptionGrade.C_RANK), this.mRect.x + (float)(161 + offsetX + 40 * column) * GuiControl.SCALE, this.mRect.y + y, TextureMgr.AlignOPT.LEFT_TOP);
		}
	}

	/// <summary>
	/// Returning true for every position reports the whole screen as inside this page, so a tap
	/// outside the panel also counts as hitting it.
	/// </summary>
	public override bool IsContains(Vector2 pos) {
		return true;
	}

	/// <summary>
	/// Any tap closes the page, and returning true reports the tap as handled.
	/// </summary>
	public override bool onTap_1(Vector2 position) {
		this.Destroy(false);
		return true;
	}

	/// <summary>
	/// Background texture whose size sets the control's bounds in the constructor.
	/// </summary>
	private TexInfo mBG;
}
