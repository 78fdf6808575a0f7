/*
 * Builds a modal popup that asks the player to confirm an item compose. It shows the success
 * chance for the chosen money type and a table of compose rates by the material's enchant rank,
 * for both GP and SP. The constructor reads the main item and the first material item from
 * EnchantManager, works out the rate, the marker position and the event flags, creates the buttons
 * and fills two 12-entry rate lists that Draw later indexes. Update only advances the marker
 * animation, and RunEvent reacts to the button event strings, with each path destroying the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;

public class UI_ComposeWarningPopup : GuiControl {	
	/// <summary>
	/// Number of rate columns shown, for enchant ranks 0 to 10 plus a last column labelled "11~";
	/// the rate lists and the marker clamp both depend on it.
	/// </summary>
	private const int MAX_VIEWRATE = 12;

	private TexInfo mBGImg;
	private TexInfo mTableBG;
	private TexInfo mEventImg;
	/// <summary>
	/// Public because RunEvent and the enchant popup both take it as the currency of the compose.
	/// </summary>
	public NetMessage.eMONEY_TYPE mMoneyType;
	private int mSuccessRate;
	private string mMaterialName;
	private string mTitle;
	private int mAniPosX;
	private int mAniPosY;
	private IKAniState mAni;
	//이벤트 정보
	private EventBannerData mEventDataGP;
	private EventBannerData mEventDataCash;
	ComposeRate mRate;
	private InvenEquipmentItem mMaterialItem;
	
	public UI_ComposeWarningPopup(GuiControl parent, EnchantManager.eComposeType type)
	{
		// Only the first material item is used for the rate, the name and the retry check.
		mMaterialItem = EnchantManager.Instance.MaterialItems[0];

		// NORMAL composes use GP; every other compose type is treated as SP.
		mMoneyType = type == EnchantManager.eComposeType.NORMAL ? NetMessage.eMONEY_TYPE.GP : NetMessage.eMONEY_TYPE.SP;
		mRate = EnchantManager.Instance.GetComposeRate( EnchantManager.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)mMaterialItem.m_EquipInven.itemRank, mMoneyType, mMaterialItem.m_EquipInven.enchantInfo.enchantRank);
		// Converted to a whole percent by truncation, e.g. a rate of 0.755 becomes 75.
		mSuccessRate = (int)(mRate.mRate * 100f);

		mBGImg		= TaiManager.Instance.GetInfo( "ios_img_popup_quickshop_bg");
		mTableBG = TaiManager.Instance.GetInfo("info1_infobg2");
		mEventImg = TaiManager.Instance.GetInfo("ios_img_eventmark");
		mAni = new IKAniState("TinyAni/enchant_popup_ani", true);

		int margin = 51;
		// Column index of the material's enchant rank, capped at 11 so ranks above 11 all point at
		// the "11~" column.
		int rankGap = Mathf.Min(MAX_VIEWRATE-1, (int)mMaterialItem.m_EquipInven.enchantInfo.enchantRank);
		// Marker x from the column index, e.g. enchant rank 3 gives 239 + 3 * 51 = 392; any rank
		// from 11 up gives 800.
		mAniPosX = 239 + (rankGap * margin);

		//이벤트 정보
		mEventDataGP	= Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), (int)RoomManager.Instance.MyPlayer.m_MyInfo.level, "1");
		// Both lookups use the same event type and differ only in the last argument; "1" pairs
		// with the GP row and "2" with the cash row in Draw, and a null result means no event
		// mark.
		mEventDataCash	= Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), (int)RoomManager.Instance.MyPlayer.m_MyInfo.level, "2");
		// Puts the marker on the GP row (176) or the SP row (233), the same y values Draw uses for
		// those rows.
		mAniPosY = (mMoneyType == NetMessage.eMONEY_TYPE.GP) ? 176 : 233;

		// The popup is sized to its background image and centered in the parent.
		OriginalInfo bgRt   = TextureMgr.AdjRect( parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0,(float)mBGImg.Width,(float)mBGImg.Height);
		Init( (GuiControl)parent, bgRt );		

		UI_MixWarningPopupCloseBtn CloseBtn = new UI_MixWarningPopupCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, -30, -9);

		// At a sure success only OK is offered, centered; otherwise OK moves left and a second
		// button takes the right slot.
		if(mSuccessRate >= 100)
		{
			UI_TextBtnMiddle OKBtn = new UI_TextBtnMiddle(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1265", false), "OK", TextureMgr.AlignOPT.CENTER_BOT,0,53);
		}
		else
		{
			UI_TextBtnMiddle OKBtn = new UI_TextBtnMiddle(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1265", false), "OK", TextureMgr.AlignOPT.CENTER_BOT,-150,53);
		
			int enchantCount = 0;
			// Remaining enchant attempts on the material item; zero or less switches the second
			// button to the MaxEnchant event.
			enchantCount = mMaterialItem.m_EquipInven.enchantInfo.enchantTryCountMax - mMaterialItem.m_EquipInven.enchantInfo.enchantTryCount;
		
			if(enchantCount > 0)
			{
				UI_TextBtnMiddle CancelBtn = new UI_TextBtnMiddle(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1266", false), "GoToEnchant", TextureMgr.AlignOPT.CENTER_BOT,150,53);
			}
			else
			{
				UI_TextBtnMiddle CancelBtn = new UI_TextBtnMiddle(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1266", false), "MaxEnchant", TextureMgr.AlignOPT.CENTER_BOT,150,53);
			}
		}

		//title
		if(mMoneyType == NetMessage.eMONEY_TYPE.GP)
		{
			mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1175", false);//골드강화모드전환
		}
		else
		{
			mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_1176", false);//캐시강화모드전환
		}

		// Builds a label such as "[rank] name(+3)", with the suffix only when the enchant rank is
		// above zero.
		string rank = gsString.GetItemRank(mMaterialItem.m_EquipInven.itemRank);
		mMaterialName = string.Format("[{0}] ", rank);
		
		mMaterialName += Singleton<LocalizedMgr>.Instance.GetLocalText(mMaterialItem.m_Item.m_strName, false);
		
		if(mMaterialItem.m_EquipInven.enchantInfo.enchantRank > 0)
		{
			mMaterialName += string.Format("(+{0})", mMaterialItem.m_EquipInven.enchantInfo.enchantRank);
		}

		//Description
		for(int i=0; i < MAX_VIEWRATE; ++i)
		{
			// Row i holds the rate for enchant rank i, queried with the current material rank, so
			// index i matches column i in Draw.
			ComposeRate tRate = EnchantManager.Instance.GetComposeRate( EnchantManager.Instance.MainItem.m_ItemType, 
				(NetMessage.eITEM_RANK)EnchantManager.Instance.MaterialItems[0].m_EquipInven.itemRank,
				NetMessage.eMONEY_TYPE.SP,
				i);
			
			ComposeRate qRate = EnchantManager.Instance.GetComposeRate( EnchantManager.Instance.MainItem.m_ItemType, 
				(NetMessage.eITEM_RANK)EnchantManager.Instance.MaterialItems[0].m_EquipInven.itemRank,
				NetMessage.eMONEY_TYPE.GP,
				i);

			mSpRate.Add(tRate);
			mGpRate.Add(qRate);
		}
	}
	
	/// <summary>
	/// These initializers run before the constructor body, so the lists exist when the loop above
	/// adds to them.
	/// </summary>
	List<ComposeRate> mSpRate = new List<ComposeRate>();
	List<ComposeRate> mGpRate = new List<ComposeRate>();
	
	public override void Update (int timeElpased)
	{
		base.Update (timeElpased);
		// Advances the marker animation by the GUI tick.
		mAni.ToNext( timeElpased);	
	}

	public override void Draw(Material mat)
	{
		// Draw order matters: backgrounds first, then text and the marker, and base.Draw last so
		// the buttons are painted on top.
		TextureMgr.Instance.DrawInfo( mBGImg, this.mRect.x, this.mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo( mTableBG, this.mRect.center.x, this.mRect.y + 88 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);

		// The event mark is drawn beside each row whose event banner lookup found data.
		if(mEventDataGP != null)
		{
			TextureMgr.Instance.DrawInfo( mEventImg, this.mRect.x + 125 * SCALE, this.mRect.y + 139 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
		}
		if(mEventDataCash != null)
		{
			TextureMgr.Instance.DrawInfo( mEventImg, this.mRect.x + 125 * SCALE, this.mRect.y + 196 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
		}

		int margin = 51;

		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (127 * SCALE), this.mRect.y + (120 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1197", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (127 * SCALE), this.mRect.y + (176 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1175", false), Color.white, TextureMgr.AlignOPT.CENTER_MID );
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + (127 * SCALE), this.mRect.y + (233 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1176", false), Color.white, TextureMgr.AlignOPT.CENTER_MID );

		mAni.Draw(this.mRect.x + (mAniPosX * SCALE), this.mRect.y + (mAniPosY * SCALE));

		// Column headers sit at x = 236 + 51 * i; the rate texts below reuse the same formula.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*0)) * SCALE),  this.mRect.y + (120 * SCALE), "0", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*1)) * SCALE),  this.mRect.y + (120 * SCALE), "1", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*2)) * SCALE),  this.mRect.y + (120 * SCALE), "2", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*3)) * SCALE),  this.mRect.y + (120 * SCALE), "3", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*4)) * SCALE),  this.mRect.y + (120 * SCALE), "4", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*5)) * SCALE),  this.mRect.y + (120 * SCALE), "5", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*6)) * SCALE),  this.mRect.y + (120 * SCALE), "6", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*7)) * SCALE),  this.mRect.y + (120 * SCALE), "7", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*8)) * SCALE),  this.mRect.y + (120 * SCALE), "8", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*9)) * SCALE),  this.mRect.y + (120 * SCALE), "9", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*10)) * SCALE), this.mRect.y + (120 * SCALE), "10", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*11)) * SCALE), this.mRect.y + (120 * SCALE), "11~", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);

		// Reads the 12 entries filled in the constructor; the GP rates go on the 176 row and the
		// SP rates on the 233 row.
		for(int i = 0; i < MAX_VIEWRATE; ++i)
		{
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*i)) * SCALE), this.mRect.y + (176 * SCALE), string.Format("{0}%",((int)(mGpRate[i].mRate * 100f))), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + ((236 + (margin*i)) * SCALE), this.mRect.y + (233 * SCALE), string.Format("{0}%",((int)(mSpRate[i].mRate * 100f))), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true, false);
		}
		
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x, this.mRect.y + (49 * SCALE), mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// The localized text is a format string that receives the truncated success percent, with
		// "%" appended afterwards.
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x, this.mRect.y + (299 * SCALE), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1261", false), mSuccessRate) + "%", gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + (331 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1262", false), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + (357 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1287", false), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + (382 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1288", false), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		
		// Shown in red with the material name inserted into the localized format string.
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + (418 * SCALE), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1263", false), mMaterialName), Color.red, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.y + (456 * SCALE), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1264", false), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		
		base.Draw(mat);
	}

	public override bool IsContains(Vector2 pos)
	{
		// Reports every position as inside, so this control claims all hit tests while it is open.
		return true;
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Each branch matches one event string given to a child button in the constructor.
		if(args == "OK")
		{
			// Sends the compose request with the popup's money type, then closes the popup.
			EnchantManager.Instance.Send_ComposePacket( mMoneyType);			
			Destroy(false);
		}
		else if(args == "GoToEnchant")
		{
			// Opens the material enchant screen with the same material item and currency in place
			// of this popup.
			new UI_MaterialEnchant(GuiManager.Instance.Canvas, mMaterialItem, mMoneyType);
			Destroy(false);
		}
		//더 이상 강화 시키지 못하는 재료 아이템 강화 시 메세지 박스
		else if(args == "MaxEnchant")
		{
			// Tells the player the material cannot be enchanted further, then closes.
			new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1296", false), ConstEHeader.EHTYPE.EH_MSGBOX_OK, false, false);
			Destroy(false);
		}
		else if(args == "Cancel")
		{
			Destroy(false);

			// After closing, refreshes the compose border if one is open, so its view is current
			// again.
			UI_ComposeBorder border = UI_EnchantLeftBoarder.GetBorder<UI_ComposeBorder>();
			if(border != null) border.Refresh();
		}
	}
}
