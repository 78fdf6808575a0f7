/*
 * Popups that confirm an item mix before it starts. UI_MixWarningPopup reads the selected material
 * and mix kind from MixItemMgr and InvenManager when it is built, then each frame draws a table of
 * success rates for material enchant ranks 0 to 11, with one row for gold and one for gold-star.
 * An animation marks the cell for the current rank and currency. UI_MixConfirmPopup is a shorter
 * OK/Cancel prompt. In both popups, OK passes the stored money type to MixItemMgr.StartMix and
 * then destroys the popup. The static LastUseStar carries the star choice from the warning popup's
 * constructor to its GoToEnchant handler. ItemSkillPointBundle only holds five integers.
 */
using NetMessage;
using UnityEngine;
using gs;

/// <summary>
/// Built on demand with the parent control and the star choice. MixItemMgr must already have a
/// selected material inventory index and a mix kind, because the constructor looks that item up to
/// build the material name.
/// </summary>
public class UI_MixWarningPopup : GuiControl
{
	/// <summary>
	/// Static and shared by every instance. Each constructor overwrites it, and RunEvent reads it
	/// when opening UI_MaterialEnchant, so the popup built most recently decides which mode that
	/// screen opens in.
	/// </summary>
	public static bool LastUseStar = false;

	private TexInfo mBGImg;

	private TexInfo mTableBG;

	private TexInfo mEventImg;

	/// <summary>
	/// Set to eMONEY_GOLD when useStar is false and to eMONEY_GOLD_STAR otherwise. It chooses the
	/// title and the animation row, and OK passes it to StartMix.
	/// </summary>
	private NetMessage.eMONEY_TYPE mMoneyType;

	/// <summary>
	/// Captured once at construction from GetMixRate(useStar). A value of exactly 100 removes the
	/// second button, and Draw shows the value in the orange line.
	/// </summary>
	private int mSuccessRate;

	/// <summary>
	/// Built in the constructor as "[rank] name" with an optional "(+n)" suffix, then placed into a
	/// localized template in Draw.
	/// </summary>
	private string mMaterialName;

	private string mTitle;

	/// <summary>
	/// Popup-local pixel offset of the highlight animation, multiplied by GuiControl.SCALE in Draw.
	/// The column comes from the material enchant rank.
	/// </summary>
	private int mAniPosX;

	/// <summary>
	/// Row offset of the highlight: 176 for gold and 233 for gold-star, the same y offsets Draw
	/// uses for those two rate rows.
	/// </summary>
	private int mAniPosY;

	private IKAniState mAni;

	/// <summary>
	/// Compose-up event banner looked up with the argument "1". When it is non-null, Draw places
	/// the event mark at y 139, which is 37 px above the gold row at 176.
	/// </summary>
	private EventBannerData mEventDataGP = null;

	/// <summary>
	/// Same lookup with the argument "2". When it is non-null, the event mark is drawn at y 196,
	/// which is 37 px above the gold-star row at 233.
	/// </summary>
	private EventBannerData mEventDataCash = null;

	/// <summary>
	/// The popup's size comes from mBGImg, so the background must be fetched before base.Init. The
	/// buttons are created after Init because they are parented to this control.
	/// </summary>
	public UI_MixWarningPopup(GuiControl parent, bool useStar)
	{
		UI_MixWarningPopup.LastUseStar = useStar;
		int mixRate = Singleton<MixItemMgr>.Instance.GetMixRate(useStar);
		// The money type is fixed here from the flag. Every later branch on currency compares
		// against eMONEY_GOLD.
		NetMessage.eMONEY_TYPE eMONEY_TYPE = (!useStar) ? NetMessage.eMONEY_TYPE.eMONEY_GOLD : NetMessage.eMONEY_TYPE.eMONEY_GOLD_STAR;
		this.mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_quickshop_bg");
		this.mTableBG = TaiManager.Instance.GetInfo("info1_infobg2");
		this.mSuccessRate = mixRate;
		this.mEventImg = TaiManager.Instance.GetInfo("ios_img_eventmark");
		this.mAni = new IKAniState("TinyAni/enchant_popup_ani", true);
		// A column spacing of 51 px, the same value Draw uses. The rank is clamped to 11 so any
		// higher rank shares the last column, labelled "11~".
		int num = 51;
		int num2 = Mathf.Min(11, Singleton<MixItemMgr>.Instance.GetMaterialEnchantRank());
		// For example, rank 3 gives 239 + 3·51 = 392, and rank 15 is clamped to 11, giving 239 +
		// 561 = 800. Draw centres the column labels at 236 + 51·k, so the animation sits 3 px to
		// the right of each label's centre.
		this.mAniPosX = 239 + num2 * num;
		// Both event lookups take the current time and the player's level as the player level
		// truncated to int. They differ only in the final string argument.
		this.mEventDataGP = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "1");
		this.mEventDataCash = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, "2");
		this.mAniPosY = ((eMONEY_TYPE != NetMessage.eMONEY_TYPE.eMONEY_GOLD) ? 233 : 176);
		this.mMoneyType = eMONEY_TYPE;
		// Centres the popup on the parent, sized to the background image's width and height.
		OriginalInfo originalRect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)this.mBGImg.Width, (float)this.mBGImg.Height);
		base.Init(parent, originalRect);
		// A close control offset 30 px left and 9 px down from the top-right corner.
		new UI_MixWarningPopupCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, -30f, -9f);
		// At a 100% rate there is nothing to warn about, so OK is centred alone. Otherwise OK
		// moves 150 px left and a second button goes 150 px right, 53 px up from the bottom.
		if (this.mSuccessRate == 100)
		{
			new UI_TextBtnMiddle(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1265", false), "OK", TextureMgr.AlignOPT.CENTER_BOT, 0f, 53f, 1f);
		}
		else
		{
			new UI_TextBtnMiddle(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1265", false), "OK", TextureMgr.AlignOPT.CENTER_BOT, -150f, 53f, 1f);
			// The count of enchant tries left is max minus used. It stays 0 if the item lookup
			// returns null or if none of the three mix-kind flags is set, and a value of 0 leads
			// to the MaxEnchant button below.
			int num3 = 0;
			// The flags are checked in the order club, golf bag, cover, so only the first true
			// flag decides which inventory list is searched.
			if (Singleton<MixItemMgr>.Instance.IsClubMix)
			{
				InvenClubItem clubItem = Singleton<InvenManager>.Instance.GetClubItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);
				if (clubItem != null)
				{
					num3 = clubItem.m_Inven.enchantInfo.enchantTryCountMax - clubItem.m_Inven.enchantInfo.enchantTryCount;
				}
				else
				{
					// A null item is logged with the selected index and does not throw here. The
					// try count then stays 0.
					Singleton<LogManager>.Instance.LogError("UI_MixWarningPopup GetClubItem Error[" + Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex + "]");
				}
			}
			else if (Singleton<MixItemMgr>.Instance.IsGolfBagMix)
			{
				InvenGolfBagItem golfBagItem = Singleton<InvenManager>.Instance.GetGolfBagItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);
				if (golfBagItem != null)
				{
					num3 = golfBagItem.m_Inven.enchantInfo.enchantTryCountMax - golfBagItem.m_Inven.enchantInfo.enchantTryCount;
				}
				else
				{
					Singleton<LogManager>.Instance.LogError("UI_MixWarningPopup GetGolfBagItem Error[" + Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex + "]");
				}
			}
			else if (Singleton<MixItemMgr>.Instance.IsCoverMix)
			{
				InvenCoverItem coverItem = Singleton<InvenManager>.Instance.GetCoverItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);
				if (coverItem != null)
				{
					num3 = coverItem.m_Inven.enchantInfo.enchantTryCountMax - coverItem.m_Inven.enchantInfo.enchantTryCount;
				}
				else
				{
					Singleton<LogManager>.Instance.LogError("UI_MixWarningPopup GetCoverItem Error[" + Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex + "]");
				}
			}
			// Both buttons have the same label and position and differ only in the event string.
			// For example, max 5 and used 2 gives 3 > 0 and sends "GoToEnchant", while max 5 and
			// used 5 gives 0 and sends "MaxEnchant".
			if (num3 > 0)
			{
				new UI_TextBtnMiddle(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1266", false), "GoToEnchant", TextureMgr.AlignOPT.CENTER_BOT, 150f, 53f, 1f);
			}
			else
			{
				new UI_TextBtnMiddle(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1266", false), "MaxEnchant", TextureMgr.AlignOPT.CENTER_BOT, 150f, 53f, 1f);
			}
		}
		// The title uses the same localized keys as the row labels in Draw, so the title names the
		// row the animation highlights.
		if (eMONEY_TYPE == NetMessage.eMONEY_TYPE.eMONEY_GOLD)
		{
			this.mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1175", false);
		}
		else
		{
			this.mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1176", false);
		}
		// Builds the material name. For an item with rank string R, localized name N and
		// enchantRank 3, the result is "[R] N(+3)". With enchantRank 0 the "(+n)" part is left
		// off.
		if (Singleton<MixItemMgr>.Instance.IsClubMix)
		{
			InvenClubItem clubItem2 = Singleton<InvenManager>.Instance.GetClubItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);
			// The rank string comes from gsString.GetItemRank, and the name is a localization key
			// stored on the item's base data.
			string itemRank = gsString.GetItemRank(clubItem2.m_Inven.itemRank);
			this.mMaterialName = string.Format("[{0}] ", itemRank);
			this.mMaterialName += Singleton<LocalizedMgr>.Instance.GetLocalText(((ItemBase)clubItem2.m_ItemBase).m_strName, false);
			if (clubItem2.m_Inven.enchantInfo.enchantRank > 0)
			{
				this.mMaterialName += "(+";
				this.mMaterialName += clubItem2.m_Inven.enchantInfo.enchantRank.ToString();
				this.mMaterialName += ")";
			}
		}
		else if (Singleton<MixItemMgr>.Instance.IsGolfBagMix)
		{
			InvenGolfBagItem golfBagItem2 = Singleton<InvenManager>.Instance.GetGolfBagItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);
			string itemRank2 = gsString.GetItemRank(golfBagItem2.m_Inven.itemRank);
			this.mMaterialName = string.Format("[{0}] ", itemRank2);
			this.mMaterialName += Singleton<LocalizedMgr>.Instance.GetLocalText(((ItemBase)golfBagItem2.m_ItemBase).m_strName, false);
			if (golfBagItem2.m_Inven.enchantInfo.enchantRank > 0)
			{
				this.mMaterialName += "(+";
				this.mMaterialName += golfBagItem2.m_Inven.enchantInfo.enchantRank.ToString();
				this.mMaterialName += ")";
			}
		}
		else
		{
			// This last branch runs whenever neither the club nor the golf-bag flag is set. It
			// does not check IsCoverMix.
			InvenCoverItem coverItem2 = Singleton<InvenManager>.Instance.GetCoverItem(Singleton<MixItemMgr>.Instance.SelectedMaterialInvenIndex);
			string itemRank3 = gsString.GetItemRank(coverItem2.m_Inven.itemRank);
			this.mMaterialName = string.Format("[{0}] ", itemRank3);
			this.mMaterialName += Singleton<LocalizedMgr>.Instance.GetLocalText(((ItemBase)coverItem2.m_ItemBase).m_strName, false);
			if (coverItem2.m_Inven.enchantInfo.enchantRank > 0)
			{
				this.mMaterialName += "(+";
				this.mMaterialName += coverItem2.m_Inven.enchantInfo.enchantRank.ToString();
				this.mMaterialName += ")";
			}
		}
	}

	/// <summary>
	/// Runs the base update first, then advances the highlight animation by the elapsed time so it
	/// plays while the popup is open.
	/// </summary>
	public override void Update(int timeElpased)
	{
		base.Update(timeElpased);
		this.mAni.ToNext(timeElpased);
	}

	/// <summary>
	/// Draws in this order: background, table background, event marks, row labels, animation, table
	/// cells, text lines, and finally base.Draw. The buttons drawn by base.Draw therefore end up on
	/// top of everything. Rates are queried from MixItemMgr on every frame rather than cached.
	/// </summary>
	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(this.mBGImg, this.mRect.x, this.mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(this.mTableBG, this.mRect.center.x, this.mRect.y + 88f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
		if (this.mEventDataGP != null)
		{
			TextureMgr.Instance.DrawInfo(this.mEventImg, this.mRect.x + 125f * GuiControl.SCALE, this.mRect.y + 139f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
		}
		if (this.mEventDataCash != null)
		{
			TextureMgr.Instance.DrawInfo(this.mEventImg, this.mRect.x + 125f * GuiControl.SCALE, this.mRect.y + 196f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
		}
		// Same 51 px column spacing as the constructor, which keeps the animation and the cells
		// aligned. Changing one without the other moves the highlight off its column.
		int num = 51;
		// The three row labels sit at x 127: the header row at y 120, gold at 176 and gold-star at
		// 233.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 127f * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1197", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 127f * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1175", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 127f * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1176", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		// Drawn before the cell text so the numbers appear over the highlight.
		this.mAni.Draw(this.mRect.x + (float)this.mAniPosX * GuiControl.SCALE, this.mRect.y + (float)this.mAniPosY * GuiControl.SCALE);
		// Header cells at x = 236 + 51·k for k from 0 to 11. For example, column 4 sits at 236 +
		// 204 = 440 before scaling.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 0) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "0", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 1) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "1", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 2) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "2", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 3) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "3", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 4) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "4", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 5) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "5", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 6) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "6", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 7) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "7", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 8) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "8", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 9) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "9", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 10) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "10", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		// The last header reads "11~" because the constructor clamps ranks above 11 into this
		// column.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 11) * GuiControl.SCALE, this.mRect.y + 120f * GuiControl.SCALE, "11~", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		// Gold row: GetMixRate(k, false) for each rank column k, with "%" appended.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 0) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(0, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 1) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(1, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 2) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(2, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 3) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(3, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 4) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(4, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 5) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(5, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 6) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(6, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 7) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(7, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 8) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(8, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 9) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(9, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 10) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(10, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 11) * GuiControl.SCALE, this.mRect.y + 176f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(11, false) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		// Gold-star row: GetMixRate(k, true) for the same twelve columns at y 233.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 0) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(0, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 1) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(1, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 2) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(2, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 3) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(3, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 4) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(4, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 5) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(5, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 6) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(6, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 7) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(7, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 8) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(8, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 9) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(9, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 10) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(10, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)(236 + num * 11) * GuiControl.SCALE, this.mRect.y + 233f * GuiControl.SCALE, Singleton<MixItemMgr>.Instance.GetMixRate(11, true) + "%", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		// Title chosen in the constructor, centred horizontally 49 px below the top.
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x, this.mRect.y + 49f * GuiControl.SCALE, this.mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		// The success rate captured at construction is formatted into a localized template, then
		// "%" is appended outside the template.
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x, this.mRect.y + 299f * GuiControl.SCALE, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1261", false), this.mSuccessRate) + "%", gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 331f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1262", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 357f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1287", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 382f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1288", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		// The material name from the constructor is inserted into a localized template and drawn
		// in red.
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 418f * GuiControl.SCALE, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1263", false), this.mMaterialName), Color.red, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 456f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1264", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		// Children are drawn last so the buttons stay visible above the table.
		base.Draw(mat);
	}

	/// <summary>
	/// Returns true for any position, so every hit test against this popup succeeds wherever the
	/// point lies.
	/// </summary>
	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	/// <summary>
	/// Dispatches on the event string set on each button. OK starts the mix with the stored money
	/// type. GoToEnchant opens the material enchant screen in the star mode saved in LastUseStar.
	/// MaxEnchant shows a message box. Cancel only closes. Each handled case destroys the popup,
	/// and other strings are ignored.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "OK")
		{
			// The mix is started before Destroy, using the money type fixed at construction rather
			// than a fresh star choice.
			Singleton<MixItemMgr>.Instance.StartMix(this.mMoneyType);
			this.Destroy(false);
		}
		else if (args == "GoToEnchant")
		{
			// Opened on the root canvas rather than on this popup's parent, so it survives this
			// popup's Destroy on the next line.
			new UI_MaterialEnchant(GuiManager.Instance.Canvas, UI_MixWarningPopup.LastUseStar);
			this.Destroy(false);
		}
		else if (args == "MaxEnchant")
		{
			// The message box is created on its own with a localized text and an error-header
			// type, before this popup is destroyed.
			new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1296", false), ConstEHeader.EHTYPE.EH_INVEN_MIX_MAX_ENCHANT, false, false, 100f);
			this.Destroy(false);
		}
		else if (args == "Cancel")
		{
			this.Destroy(false);
		}
	}
}
/// <summary>
/// A plain OK/Cancel prompt. The caller supplies the money type, and OK forwards it to StartMix
/// without showing any rates.
/// </summary>
public class UI_MixConfirmPopup : GuiControl
{
	private TexInfo mBGImg;

	private NetMessage.eMONEY_TYPE mMoneyType;

	/// <summary>
	/// As in the warning popup, the background is fetched before Init because it sets the popup's
	/// size, and the buttons come after Init.
	/// </summary>
	public UI_MixConfirmPopup(GuiControl parent, NetMessage.eMONEY_TYPE eMoneyType)
	{
		this.mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_01");
		this.mMoneyType = eMoneyType;
		OriginalInfo originalRect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)this.mBGImg.Width, (float)this.mBGImg.Height);
		base.Init(parent, originalRect);
		// OK and Cancel sit 100 px either side of the centre, 63 px up from the bottom.
		new UI_TextBtnMiddle(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false), "OK", TextureMgr.AlignOPT.CENTER_BOT, -100f, 63f, 1f);
		new UI_TextBtnMiddle(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129", false), "Cancel", TextureMgr.AlignOPT.CENTER_BOT, 100f, 63f, 1f);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(this.mBGImg, this.mRect.x, this.mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		// A single localized message centred 155 px below the top edge.
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + 155f * TextureMgr.Instance.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1216", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.eLANGUAGE_CODE_KO);
		base.Draw(mat);
	}

	/// <summary>
	/// Returns true for any position, the same as the warning popup.
	/// </summary>
	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	/// <summary>
	/// OK starts the mix and then destroys the popup. Cancel only destroys it, and other strings do
	/// nothing.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "OK")
		{
			Singleton<MixItemMgr>.Instance.StartMix(this.mMoneyType);
			this.Destroy(false);
		}
		else if (args == "Cancel")
		{
			this.Destroy(false);
		}
	}
}
/// <summary>
/// A plain holder of five public integer fields with no behaviour or validation here. Every field
/// starts at 0 until a caller sets it.
/// </summary>
public class ItemSkillPointBundle
{
	public int baseItem;

	public int sameType;

	public int enchantLevel;

	public int mixLevel;

	public int vip;
}
