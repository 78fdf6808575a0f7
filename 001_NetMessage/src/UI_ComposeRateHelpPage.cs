/*
 * Builds a full-screen help panel showing compose success rates for twelve indexes, with one row
 * per money type. The rates are for the enchant manager's current main item, using the rank of its
 * first material item. The constructor reads these rates once and checks which event banners
 * apply. Draw only lays out the stored values, so rates that change after construction are not
 * shown until a new page is created. Any tap anywhere closes the page, because IsContains claims
 * every position and onTap_1 destroys it.
 */
using System.Collections.Generic;
using gs;
using UnityEngine;

public class UI_ComposeRateHelpPage : GuiControl {
	/// <summary>
	/// Sizes the control to the background texture and centers it on the canvas, so mRect is ready
	/// for Draw. Expects EnchantManager to hold a main item and at least one material item, since
	/// MaterialItems[0] is read on every loop pass.
	/// </summary>
	public UI_ComposeRateHelpPage() {
		this.mBG = TaiManager.Instance.GetInfo("info1_infobg");
		OriginalInfo adjRange = TextureMgr.AdjRect(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)this.mBG.Width, (float)this.mBG.Height);
		this.Init(GuiManager.Instance.Canvas, adjRange);
		// Both banner lookups use the same banner type, current time and player level, and differ
		// only in the final argument, "1" or "2". A null result leaves the matching event mark
		// undrawn.
		this.mEventDataGP = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "1");
		this.mEventDataCash = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "2");
		this.mEventImg = TaiManager.Instance.GetInfo("ios_img_eventmark");
		for (int i = 0; i < 12; i++) {
			// Index i selects one of the 12 rate entries for the main item's type and the first
			// material's rank. The GOLD result goes to mSpRate and the COIN result to mGpRate, so
			// both lists stay index-aligned with the columns drawn later.
			ComposeRate spRate = Singleton<EnchantManager>.Instance.GetComposeRate(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MaterialItems[0].m_EquipInven.itemRank, NetMessage.eMONEY_TYPE.GOLD, i);
			ComposeRate gpRate = Singleton<EnchantManager>.Instance.GetComposeRate(Singleton<EnchantManager>.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)Singleton<EnchantManager>.Instance.MaterialItems[0].m_EquipInven.itemRank, NetMessage.eMONEY_TYPE.COIN, i);
			this.mSpRate.Add(spRate);
			this.mGpRate.Add(gpRate);
		}
	}

	public override void Draw(Material mat) {
		TextureMgr.Instance.DrawInfo(this.mBG, this.mRect.x, this.mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		// The marks are drawn before any text so the labels render on top of them. Each mark
		// appears only when its banner lookup returned data.
		if (this.mEventDataGP != null) {
			TextureMgr.Instance.DrawInfo(this.mEventImg, this.mRect.x + 108f * GuiControl.SCALE, this.mRect.y + 104f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
		}
		if (this.mEventDataCash != null) {
			TextureMgr.Instance.DrawInfo(this.mEventImg, this.mRect.x + 108f * GuiControl.SCALE, this.mRect.y + 163f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
		}
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + this.mRect.width * 0.5f, this.mRect.y + 33f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1195", false), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 110f * GuiControl.SCALE, this.mRect.y + 89f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1197", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 110f * GuiControl.SCALE, this.mRect.y + 142f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1175", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 110f * GuiControl.SCALE, this.mRect.y + 200f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1176", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		// Column centers are 218 + 51 * i in unscaled units, so index 0 sits at 218 and index 11
		// at 779 before multiplying by GuiControl.SCALE. The headers and both rate rows use this
		// same formula, so they line up.
		int columnSpacing = 51;
		// The header texts are hard-coded one per column, so changing the column count means
		// changing these calls along with both loops.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 0) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "0", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 1) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "1", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 2) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "2", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 3) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "3", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 4) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "4", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 5) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "5", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 6) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "6", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 7) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "7", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 8) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "8", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 9) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "9", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 10) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "10", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * 11) * GuiControl.SCALE, this.mRect.y + 91f * GuiControl.SCALE, "11~", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		for (int i = 0; i < 12; i++) {
			// Rates are stored as fractions and shown as whole percents by truncation. For
			// example, an mRate of 0.375 becomes 37.5 and then 37, printed as "37%". COIN rates
			// fill the row at y 142 and GOLD rates the row at y 200.
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * i) * GuiControl.SCALE, this.mRect.y + 142f * GuiControl.SCALE, string.Format("{0}%", (int)(this.mGpRate[i].mRate * 100f)), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + (218 + columnSpacing * i) * GuiControl.SCALE, this.mRect.y + 200f * GuiControl.SCALE, string.Format("{0}%", (int)(this.mSpRate[i].mRate * 100f)), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NONE);
		}
		base.Draw(mat);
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
	/// Background texture whose width and height set the control's size in the constructor.
	/// </summary>
	private TexInfo mBG;

	/// <summary>
	/// Number of rate columns, one for each index from 0 through 11.
	/// </summary>
	private const int MAX_VIEWRATE = 12;

	private TexInfo mEventImg;

	/// <summary>
	/// Banner data from the lookup with argument "1". It is null when nothing matched, which hides
	/// the upper event mark.
	/// </summary>
	private EventBannerData mEventDataGP;

	/// <summary>
	/// Banner data from the lookup with argument "2". It is null when nothing matched, which hides
	/// the lower event mark.
	/// </summary>
	private EventBannerData mEventDataCash;

	/// <summary>
	/// GOLD compose rates by index, shown on the row at y 200.
	/// </summary>
	private List<ComposeRate> mSpRate = new List<ComposeRate>();

	/// <summary>
	/// COIN compose rates by index, shown on the row at y 142.
	/// </summary>
	private List<ComposeRate> mGpRate = new List<ComposeRate>();
}
