/*
 * Draws the left detail panel of the locker and shop for the selected item, and builds the bottom
 * buttons for it. The constructor and ResetUI both end in CreateChildControl, which picks the
 * buttons from the right border's type, its tab number and the selected locker tab. When a club,
 * bag or cover is chosen, Draw works out how its abilities differ from the worn item of that kind
 * and stores the result in m_nChangeAbility. StatCalculate then turns the player's total ability,
 * with and without that difference, into distance, impact and control strings, colours and arrows,
 * which DrawGolfEquipmentInfo paints. Cached item references limit this work to frames where the
 * selection or the worn item changes. Touches on the stat rows open a tip, and LockerLeftTipEnd
 * clears it.
 */
using UnityEngine;
using gs;
using DG.Tweening;
using NetMessage;

/// <summary>
/// Shares state with GolfShopActionMgr, which holds the selected item, goods, tabs and right border
/// that this panel reads on every frame. The constructor stores this panel there as LeftBoarder.
/// </summary>
public class UI_LockerLeftBorder : UI_LockerLeftBorderBase
{
	protected InvenItemBase mItemBase;

	protected UI_LockerSellBtn mSellBtn = null;
	protected UI_LockerEquipBtn mEquipBtn = null;
	protected UI_LockerHelpBtn mHelpBtn = null;
	protected UI_EventBanner_Normal mEventBanner = null;
	protected UI_LeftBorderCloseBtn mCloseBtn = null;

	protected UI_LockerBuyBtn mBuyBtn = null;

    /// <summary>
    /// The four money marks are chosen in the fashion branch of Draw by the goods' money type. A
    /// money type with no mark here draws no mark.
    /// </summary>
    private TexInfo gpMark = null;                  //gp 표시
    private TexInfo spMark = null;                  //SP 표시
    private TexInfo mileageMark = null;             //마일리지 표시
    private TexInfo heartMark = null;               //하트 표시

    private TexInfo mSellBG = null;
    private TexInfo mAbillityBg = null;
	/// <summary>
	/// CreateChildControl reads this on the fashion tab and builds the equip button only while it
	/// is non-null. Its value must therefore be set before ResetUI for the button to appear.
	/// </summary>
	public InvenItemBase mInvenItem = null;

    /// <summary>
    /// Starts at MAX, which none of the club, bag or cover branches can match. The first of those
    /// items drawn therefore fails the cache test and recomputes the difference.
    /// </summary>
    private ITEM_TYPE m_eItemType = ITEM_TYPE.MAX; //장비 타입

	/// <summary>
	/// StatCalculate fills this with the player's total ability. mPower through mStamina are copied
	/// out of it and used by DrawGolfEquipmentInfo and the touch tip; they hold current totals
	/// without the difference.
	/// </summary>
	private short[]      mAbility;            // 능력치	
	private int          mPower;	  		// 파워
	private int          mImpact;	  		// 임팩트
	private int          mControl;	  		// 컨트롤
	private int          mStamina;   		// 스테미너

	TexInfo mStatBg = null;
	private const int nTextCount = 3;
	/// <summary>
	/// Three stat labels. DrawGolfEquipmentInfo pairs index 0, 1 and 2 with the distance, impact
	/// and control values.
	/// </summary>
	private string[]   sTextStr = null;
	/// <summary>
	/// One hit area per stat row. SetTouchRect fills the first three entries, and onTouchUp_1 tests
	/// every entry.
	/// </summary>
	Rect[] mTouchRect = new Rect[(int)ABILITY_TYPE.MAX - 1];
    /// <summary>
    /// 0 means no tip is open. Any other value names the touched row and is one more than that
    /// row's index in mTouchRect.
    /// </summary>
    int mTouchIndex = 0;

	/// <summary>
	/// StatCalculate writes these strings and colours. The Info fields hold the current figure and
	/// the Change fields hold the figure after the swap. An arrow and a colour are set only when
	/// the two figures differ.
	/// </summary>
	string mDistanceInfo;

	string mImpactInfo;
	string mControlInfo;

	string mChangeDistanceInfo;
	string mChangeImpactInfo;
	string mChangeControlInfo;

    string mChangeDistanceArrow;
    string mChangeImpactArrow;
    string mChangeControlArrow;

	Color mChangeDistanceColor;
	Color mChangeImpactColor;
	Color mChangeControlColor;

    /// <summary>
    /// Signed difference for each ABILITY_TYPE between the candidate item and the worn one;
    /// StatCalculate adds it to the player's totals. Example: candidate power 30 against worn power
    /// 25 stores +5.
    /// </summary>
    int[] m_nChangeAbility = new int[(int)ABILITY_TYPE.MAX];

    TexInfo mOptionHelpBtn = null;
    TexInfo mItemSkillStar = null;

    /// <summary>
    /// CreateChildControl finds this data on the equipment tabs. ActionOpenAni builds the banner
    /// from it, only if no banner exists yet.
    /// </summary>
    EventBannerData pEventBannerData = null;

    /// <summary>
    /// The last club, bag and cover pairs used to fill m_nChangeAbility. Draw recomputes only when
    /// the selection, the worn item or m_eItemType differs from the stored values.
    /// </summary>
    private InvenClubItem m_pClubItem = null;
    private InvenClubItem m_pClubEquipItem = null;
    private InvenGolfBagItem m_pGolfBagItem = null;
    private InvenGolfBagItem m_pGolfBagEquipItem = null;
    private InvenCoverItem m_pCoverItem = null;
    private InvenCoverItem m_pCoverEquipItem = null;

    /// <summary>
    /// Created when a stat row is touched; LockerLeftTipEnd drops the reference.
    /// </summary>
    private UI_LockerLeftTip mLockerLeftTip = null;

    private GoodsBase m_pGoods = null;  // the shop's goods the prediction was worked out for

	/// <summary>
	/// Loads the mark and background textures and the three stat labels. It then registers this
	/// panel with GolfShopActionMgr, creates the close button on the parent, and builds the child
	/// buttons.
	/// </summary>
	public UI_LockerLeftBorder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
	: base(parent, alignOpt, marginx, marginy, sizex, sizey)
	{
        gpMark = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
        spMark = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
        mileageMark = TaiManager.Instance.GetInfo("ios_img_popup_result_coin");
        heartMark = TaiManager.Instance.GetInfo("ios_img_popup_result_drink");
        mOptionHelpBtn = TaiManager.Instance.GetInfo("ios_img_record_list_info");
        mItemSkillStar = TaiManager.Instance.GetInfo("skillful_basic_star");

		mSellBG = TaiManager.Instance.GetInfo("ios_img_inven_sell_bg");

        mAbillityBg = TaiManager.Instance.GetInfo("ios_enchant_pics");

		mStatBg = TaiManager.Instance.GetInfo("ios_inven_value_bg_02");

        sTextStr = new string[] { Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_20"), //비거리
                                  Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_21"), //임팩트
                                  Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_24") }; //컨트롤 	


		// The assignment replaces any panel stored there earlier, so code that reaches the panel
		// through GolfShopActionMgr now sees this one.
		GolfShopActionMgr.Instance.LeftBoarder = this;

        // The close button hangs off mParentControl rather than this panel, so it is not a child.
        // ActionCloseAni destroys it explicitly.
        mCloseBtn = new UI_LeftBorderCloseBtn(mParentControl, "ios_btn_shop_info_close_normal", "ios_btn_shop_info_close_click", TextureMgr.AlignOPT.LEFT_MID, (GuiManager.Instance.MarginX / TextureMgr.Instance.SCALE + 11.0f), GuiManager.Instance.MarginY / TextureMgr.Instance.SCALE, GuiManager.Instance.MarginX / TextureMgr.Instance.SCALE, GuiManager.Instance.MarginY / TextureMgr.Instance.SCALE, ConstEHeader.EHTYPE.EH_LOCKSHOP_LEFT_CLOSE_BTN);

		// On the equipment tabs this also runs the first StatCalculate, so the stat strings exist
		// before the first Draw. In sorting mode it does nothing.
		CreateChildControl();
	}

    /// <summary>
    /// Builds the three stat-row hit areas from mRect, so it must run after the panel's rect is
    /// final; ActionOpenAni calls it. Subtracting fLeftAdjust cancels the 369 offset, so each row's
    /// left edge sits at mRect.x. At scale 1 the rows start 90, 152 and 214 below mRect.y, and each
    /// is 400 wide and 56 high with a 6 gap between rows.
    /// </summary>
    void SetTouchRect()
    {
        float fScale = TextureMgr.Instance.SCALE;
		float fLeftAdjust = 369.0f;
        float x = mRect.x + 369.0f * fScale;
        float y = mRect.y + 90.0f * fScale;
        float width = 400.0f * fScale;
        float height = 56.0f * fScale;
        float yOffset = height + (6.0f * fScale);

        mTouchRect[0] = new Rect(x - fLeftAdjust * fScale, y, width, height);

        y += yOffset;
        mTouchRect[1] = new Rect(x - fLeftAdjust * fScale, y, width, height);

        y += yOffset;
        mTouchRect[2] = new Rect(x - fLeftAdjust * fScale, y, width, height);
    }

	/// <summary>
	/// Rebuilds the buttons for the current state. DelChild clears the child controls, then each
	/// button is destroyed and nulled so that CreateChildControl starts from none. This matters
	/// because the shop's buy button is only created while mBuyBtn is null.
	/// </summary>
	public void ResetUI()
	{
		DelChild();
		if(mSellBtn != null)
		{
			mSellBtn.Destroy(false);
		}

		if(mEquipBtn != null)
		{
			mEquipBtn.Destroy(false);
		}

		if(mHelpBtn != null)
		{
	    	mHelpBtn.Destroy(false);	
		}	
		
		if(mBuyBtn != null)
		{
			mBuyBtn.Destroy(false);
		}

		mSellBtn = null;
		mEquipBtn = null;
		mHelpBtn = null;
		mBuyBtn = null;

		CreateChildControl();
	}

	/// <summary>
	/// Builds the bottom buttons from the current shop state. In sorting mode it returns first,
	/// which leaves every button null and skips StatCalculate and the banner lookup.
	/// </summary>
	protected void CreateChildControl()
	{
		Color buttonTextColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        if(Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.SORTING)
        {
            return;
        }

        // the locker's buttons (the shop's board has its own buy button, below)
        if (GolfShopActionMgr.Instance.ShopRightBorder is UI_LockerRightBorder2)
        {
			//23차 개편 : '리뉴얼'위치가 가방상세에서 판매상세로 이동함. 판매(U00-0061)버튼의 x좌표 11f -> 47f
			//            강화/분해 버튼(분해)의 x좌표 47f - >18f, 디밸럽(백과사전)x좌표 47f - >18f.
 			if(GolfShopActionMgr.Instance.ShopRightBorder.m_nTapNum == 3 || GolfShopActionMgr.Instance.ShopRightBorder.m_nTapNum == 6)
            {
                // Tab numbers 3 and 6 get the sell button here and the help button below.
                mSellBtn = new UI_LockerSellBtn(this, "ios_img_inven_bottom_btn", "ios_img_inven_bottom_btn_on", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_62"), "font30", buttonTextColor, TextureMgr.AlignOPT.LEFT_BOT, (47.0f), 1.0f, 180.0f, ConstEHeader.EHTYPE.EH_LOCKSHOP_BOTTOM_SELL_BTN);
            }

			//23차 개편 : 가방상세의 '분해'(U00-0059)버튼 -> 판매상세의 '강화'(U01-0071)버튼으로 이동. 'disassemble'이벤트 종속.
            // an owned fashion set is worn whole (FASHION_ALL_EQUIP)
            if(GolfShopActionMgr.Instance.ShopRightBorder.m_nTapNum == 0 || GolfShopActionMgr.Instance.ShopRightBorder.m_nTapNum == 3
                || (GolfShopActionMgr.Instance.ShopRightBorder.m_nTapNum == (int)UI_ShopRightBorderBase.TapIndex.FASHION && mInvenItem != null))
            {
                // The equip button appears on tabs 0 and 3, and on the fashion tab only while
                // mInvenItem is set.
                mEquipBtn = new UI_LockerEquipBtn(this, "ios_img_inven_bottom_btn", "ios_img_inven_bottom_btn_on", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_58"), "font30", buttonTextColor, TextureMgr.AlignOPT.RIGHT_BOT, (18.0f), 1.0f, 180.0f, ConstEHeader.EHTYPE.EH_LOCKSHOP_BOTTOM_EQUIP_BTN);
            }

			//23차 개편 : 가방상세 '백과사전'(U00-0060)버튼 -> 판매상세 '백과사전'(U00-0060)버튼으로 이동.
            if (GolfShopActionMgr.Instance.ShopRightBorder.m_nTapNum == 3 || GolfShopActionMgr.Instance.ShopRightBorder.m_nTapNum == 6)
            {
                mHelpBtn = new UI_LockerHelpBtn(this, "ios_img_inven_bottom_btn", "ios_img_inven_bottom_btn_on", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2681", true), "font20", buttonTextColor, TextureMgr.AlignOPT.RIGHT_BOT, (18.0f), 1.0f, 180.0f, ConstEHeader.EHTYPE.EH_LOCKSHOP_BOTTOM_HELP_BTN);
            }
        }
       
		// The club, golf bag and cover tabs show the stat comparison, so the strings are computed
		// here and an event banner is looked up.
		if(GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.CLUB || GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.GOLFBAG || GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.COVER)
		{
            StatCalculate();

            int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
            // Banner kinds are tried in this order for the player's level and the current time.
            // The first non-null result is kept, and each later lookup runs only while the field
            // is still null.
            pEventBannerData = Singleton<EventBannerManager>.Instance.GetEventBannerData( eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), level);
            if (pEventBannerData == null)
                pEventBannerData = Singleton<EventBannerManager>.Instance.GetEventBannerData( eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_SALE, Singleton<TimeManager>.Instance.GetCurrentTime(), level);
            if (pEventBannerData == null)
                pEventBannerData = Singleton<EventBannerManager>.Instance.GetEventBannerData( eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), level);
            if (pEventBannerData == null)
                pEventBannerData = Singleton<EventBannerManager>.Instance.GetEventBannerData( eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_SALE, Singleton<TimeManager>.Instance.GetCurrentTime(), level);
            if (pEventBannerData == null)
                pEventBannerData = Singleton<EventBannerManager>.Instance.GetEventBannerData( eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_UP, Singleton<TimeManager>.Instance.GetCurrentTime(), level);
            if (pEventBannerData == null)
                pEventBannerData = Singleton<EventBannerManager>.Instance.GetEventBannerData( eEVENT_BANNER.eEVENT_BANNER_LOCKER_COMPOSE_S, Singleton<TimeManager>.Instance.GetCurrentTime(), level);
        }
		else if(GolfShopActionMgr.Instance.mSelectLockerTap == UI_ShopRightBorderBase.TapIndex.FASHION)
		{
			// Fashion tab: two toggle buttons in the top corners and a buy button at the bottom
			// right.
			new UI_LockerSunglassBtn(this, "ios_btn_locker_hide_normal", "ios_btn_locker_hide_click", string.Empty, "font20", Color.white, TextureMgr.AlignOPT.LEFT_TOP, (11.0f), 110f);
			new UI_LockerHeadBtn (this, "ios_btn_locker_hide_normal", "ios_btn_locker_hide_click", string.Empty, "font20", Color.white, TextureMgr.AlignOPT.RIGHT_TOP, (18.0f), 110f);
			mBuyBtn = new UI_LockerBuyBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_57"), "font30", Color.black, TextureMgr.AlignOPT.RIGHT_BOT, (18.0f), 1.0f, 180.0f, ConstEHeader.EHTYPE.EH_LOCKSHOP_BOTTOM_HELP_BTN);
		}

		// In the shop every tab's chosen goods are bought with the buy button.
		if (mBuyBtn == null && GolfShopActionMgr.Instance.ShopRightBorder is UI_ShopRightBorder)
		{
			// The null test keeps the fashion tab's buy button from being created a second time.
			mBuyBtn = new UI_LockerBuyBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_57"), "font30", Color.black, TextureMgr.AlignOPT.RIGHT_BOT, (18.0f), 1.0f, 180.0f, ConstEHeader.EHTYPE.EH_LOCKSHOP_BOTTOM_HELP_BTN);
		}
	}

	/// <summary>
	/// Fills the current and changed distance, impact and control strings from the player's total
	/// ability and m_nChangeAbility. Colours and arrows are reset first, so a stat that does not
	/// change shows in white with no arrow.
	/// </summary>
	void StatCalculate()
	{
        mChangeDistanceColor = Color.white;
        mChangeImpactColor = Color.white;
        mChangeControlColor = Color.white;

        mChangeDistanceArrow = string.Empty;
        mChangeImpactArrow = string.Empty;
        mChangeControlArrow = string.Empty;
        //// 현재 능력치
		{
				mAbility		   = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
				mPower			   = mAbility[(int)ABILITY_TYPE.POWER];
				mImpact		       = mAbility[(int)ABILITY_TYPE.IMPACT];
				mControl					   = mAbility[(int)ABILITY_TYPE.CONTROL];
				mStamina					   = mAbility[(int)ABILITY_TYPE.STAMINA];   
		}	

        short[] shortAbility = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
        CHAR_INFO_ kCharInfo = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;

        // The stat helpers take power, control, impact and stamina in that order, not in
        // ABILITY_TYPE order. The plus array below keeps the same order.
        short[] currentShortAbility = { shortAbility[(int)ABILITY_TYPE.POWER], shortAbility[(int)ABILITY_TYPE.CONTROL], shortAbility[(int)ABILITY_TYPE.IMPACT], shortAbility[(int)ABILITY_TYPE.STAMINA] };

        int nCurrentPlusPower           = m_nChangeAbility[(int)ABILITY_TYPE.POWER];
        int nCurrentPlusControl         = m_nChangeAbility[(int)ABILITY_TYPE.CONTROL];
        int nCurrentPlusImpact          = m_nChangeAbility[(int)ABILITY_TYPE.IMPACT];
        int nCurrnetPlusStamina         = m_nChangeAbility[(int)ABILITY_TYPE.STAMINA];
        // Each total plus its difference, cast back to short. Example: power 120 with a +5
        // difference gives 125, and with a -10 difference gives 110.
        short[] plusShortAbility        = { (short)(shortAbility[(int)ABILITY_TYPE.POWER] + nCurrentPlusPower), 
                                            (short)(shortAbility[(int)ABILITY_TYPE.CONTROL] + nCurrentPlusControl), 
                                            (short)(shortAbility[(int)ABILITY_TYPE.IMPACT] + nCurrentPlusImpact), 
                                            (short)(shortAbility[(int)ABILITY_TYPE.STAMINA] + nCurrnetPlusStamina) };

        // Both distances use the player's level, so only the ability difference separates them.
        float compareAbilityMeter = CStatData.Instance.GetAbilityDriverDistanceMeter(currentShortAbility, (int)kCharInfo.level);
        float changeAbilityMeter = CStatData.Instance.GetAbilityDriverDistanceMeter(plusShortAbility, (int)kCharInfo.level);

        // Each worn driver-distance use item adds the same bonus to both figures. The bonus
        // therefore moves the distances shown but never changes the arrow or the colour.
        InvenUseItem kInvenUseItem_body = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.DRIVERDISTANCE_CHAR);
        if (kInvenUseItem_body != null)
        {
            int nBonus = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.PSEFF_USE_ITEM_ADD_DRIVERDISTANCE, kInvenUseItem_body.m_iItemID);
            compareAbilityMeter     += nBonus;
            changeAbilityMeter      += nBonus;
        }

        InvenUseItem kInvenUseItem_club = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.DRIVERDISTANCE_CLUB);
        if (kInvenUseItem_club != null)
        {
            int nBonus = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.PSEFF_USE_ITEM_ADD_DRIVERDISTANCE, kInvenUseItem_club.m_iItemID);
            compareAbilityMeter     += nBonus;
            changeAbilityMeter      += nBonus;
        }

        // CUnitManager formats both distances with the "n1" numeric format, which gives one
        // decimal place.
        mDistanceInfo               = Singleton<CUnitManager>.Instance.GetDistanceString(compareAbilityMeter, "n1");
        mChangeDistanceInfo         = Singleton<CUnitManager>.Instance.GetDistanceString(changeAbilityMeter, "n1");
        
		// A greater value gives green and the ascending label; a smaller one gives SmoothRed and
		// the descending label. An equal value keeps the reset white colour and the empty arrow.
		if(changeAbilityMeter > compareAbilityMeter)
        {
            mChangeDistanceColor        = Color.green;
            mChangeDistanceArrow        = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
        }
		else if(changeAbilityMeter < compareAbilityMeter)
        {
            mChangeDistanceColor        = gs.gsColor.SmoothRed;
            mChangeDistanceArrow        = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
        }

        // Impact and control need the script data for the player's level. When that data is null,
        // the four impact and control strings keep their earlier values and only the distance is
        // updated.
        AbilityData AbilityData = CStatData.Instance.GetAbilityData((int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);

        if(AbilityData != null)
        {
            //// 임팩트
	        AbilityScriptData scpImpact = AbilityData.GetAbilityData(1);

            // This stamina factor comes from the current ability and feeds both current rates. The
            // changed rates below use their own factor, taken from the plus array.
            float staminaFactor = Singleton<OutGameEntityManager>.Instance.GetStaminaFactor(currentShortAbility);

            float impactFactor = Singleton<OutGameEntityManager>.Instance.CalImpactFactor(currentShortAbility);
            // Club options raise the impact multiplier as 1 + ratio and lower the control
            // multiplier as 1 - ratio. With a ratio of 0.1 these are 1.1 and 0.9.
            float changeImpactValue = 1.0f + Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.IMPACT);

            float compareImpactRate = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(impactFactor, scpImpact.Start, scpImpact.Average, scpImpact.Max, scpImpact.End, staminaFactor, changeImpactValue);
            // Example: a rate of 12.345 is shown as "12.3%".
            mImpactInfo = string.Format("{0:0.0}%", compareImpactRate);
			//// 임펙트

			//// 컨트롤
	        AbilityScriptData scpControl = AbilityData.GetAbilityData(2);

            float controlFactor = Singleton<OutGameEntityManager>.Instance.CalControlFactor(currentShortAbility);
            float changeControlValue = 1.0f - Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.CONTROL);
            float compareControlRate = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(controlFactor, scpControl.Start, scpControl.Average, scpControl.Max, scpControl.End, staminaFactor, changeControlValue);
            mControlInfo = string.Format("{0:0.0}%", compareControlRate);
			//// 컨트롤
            
            //// 변경될 능력치 의 같은 구하기
            float changeStaminaFactor = Singleton<OutGameEntityManager>.Instance.GetStaminaFactor(plusShortAbility);

            float changeImpactFactor = Singleton<OutGameEntityManager>.Instance.CalImpactFactor(plusShortAbility);
            float plusImpactValue = 1.0f + Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.IMPACT);
            float changeImpactRate = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(changeImpactFactor, scpImpact.Start, scpImpact.Average, scpImpact.Max, scpImpact.End, changeStaminaFactor, plusImpactValue);
            mChangeImpactInfo = string.Format("{0:0.0}%", changeImpactRate);

            float changeControlFactor = Singleton<OutGameEntityManager>.Instance.CalControlFactor(plusShortAbility);
            float plusControlValue = 1.0f - Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.CONTROL);
            float changeControlRate = Singleton<OutGameEntityManager>.Instance.GetAbliltyPercent(changeControlFactor, scpControl.Start, scpControl.Average, scpControl.Max, scpControl.End, changeStaminaFactor, plusControlValue);
            mChangeControlInfo = string.Format("{0:0.0}%", changeControlRate);
            //// 변경될 능력치 의 같은 구하기

            if(changeImpactRate > compareImpactRate)
            {
                mChangeImpactColor = Color.green;
                mChangeImpactArrow = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
            }
            else if(changeImpactRate < compareImpactRate)
            {
                mChangeImpactColor = gs.gsColor.SmoothRed;
                mChangeImpactArrow = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
            }

            if(changeControlRate > compareControlRate)
            {
                mChangeControlColor = Color.green;
                mChangeControlArrow = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_ASC");
            }
            else if(changeControlRate < compareControlRate)
            {
                mChangeControlColor = gs.gsColor.SmoothRed;
                mChangeControlArrow = Singleton<LocalizedMgr>.Instance.GetLocalText("Item_Sort_DSC");
            }
        }
	}

    /// <summary>
    /// The shop's goods item against the worn one of its kind, as the club branch of Draw does for an owned club
    /// (no goods, or no item worn: all zero); the item table keeps power, control, impact and stamina.
    /// </summary>
    void SetGoodsChangeAbility(ItemBase kItem)
    {
        // The worn item of the same kind. Any other kind, or a null item, leaves this null, and a
        // null worn item is compared against zeros.
        InvenEquipmentItem kEquip = null;
        if (kItem != null && kItem.m_eItemType == ITEM_TYPE.CLUB)
            kEquip = Singleton<InvenManager>.Instance.GetEquipClub();
        else if (kItem != null && kItem.m_eItemType == ITEM_TYPE.GOLFWARE)
            kEquip = Singleton<InvenManager>.Instance.GetEquipGolfBag();
        else if (kItem != null && kItem.m_eItemType == ITEM_TYPE.COVER)
            kEquip = Singleton<InvenManager>.Instance.GetEquipCover();

        int[] arrAbilityEquip = (kEquip != null) ? kEquip.GetAbility() : new int[(int)ABILITY_TYPE.MAX];
        for (int i = 0; i < (int)ABILITY_TYPE.MAX; i++)
        {
            m_nChangeAbility[i] = 0;
        }
        // Example: a table power of 30 against a worn power of 25 stores +5. A kind other than
        // club, bag or cover keeps all differences at zero.
        if (kItem != null && (kItem.m_eItemType == ITEM_TYPE.CLUB || kItem.m_eItemType == ITEM_TYPE.GOLFWARE || kItem.m_eItemType == ITEM_TYPE.COVER))
        {
            m_nChangeAbility[(int)ABILITY_TYPE.POWER] = kItem.m_iABT_Value[0] - arrAbilityEquip[(int)ABILITY_TYPE.POWER];
            m_nChangeAbility[(int)ABILITY_TYPE.CONTROL] = kItem.m_iABT_Value[1] - arrAbilityEquip[(int)ABILITY_TYPE.CONTROL];
            m_nChangeAbility[(int)ABILITY_TYPE.IMPACT] = kItem.m_iABT_Value[2] - arrAbilityEquip[(int)ABILITY_TYPE.IMPACT];
            m_nChangeAbility[(int)ABILITY_TYPE.STAMINA] = kItem.m_iABT_Value[3] - arrAbilityEquip[(int)ABILITY_TYPE.STAMINA];
        }
        // Recomputed at once, so the goods' prediction shows on the same frame.
        StatCalculate();
    }

    /// <summary>
    /// Draws the selling summary: the count of checked items over the button count capped at 10,
    /// and the total price. Example: 4 checked items with 12 buttons draws "4/10".
    /// </summary>
    public void DrawLeftMenuItems()
    {
        int maxSellItem =  Singleton<LockerFunctionsManager>.Instance.m_nLockerButtonCount;

        if(maxSellItem > 10)
        {
            maxSellItem = 10;
		}

        TextureMgr.Instance.DrawInfo(mSellBG, mRect.x + 23.0f * GuiControl.SCALE, mRect.y + 270.0f * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_BOT);

        string sellNumString = string.Format("{0}/{1}", Singleton<LockerFunctionsManager>.Instance.m_ListCheckingItemInventoryInfo.Count, maxSellItem);
        // The localized text is a format string that takes the result of GetResultPrice as its
        // argument.
        string totalPriceString = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2067"), Singleton<LockerFunctionsManager>.Instance.GetResultPrice());
        TextureMgr.Instance.DrawFont("font20", mRect.x + 80.0f * GuiControl.SCALE, mRect.y + 164.0f * GuiControl.SCALE, sellNumString, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_BOT);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 80.0f * GuiControl.SCALE, mRect.y + 194.0f * GuiControl.SCALE, totalPriceString, gs.gsColor.Green, TextureMgr.AlignOPT.LEFT_BOT);
    }

	/// <summary>
	/// Draws the base, then the buttons, then the detail for the current selection. With no locker
	/// item button selected, it shows the shop's goods and returns early, so the event banner is
	/// drawn only on the locker path. Otherwise the selected button's item type picks one branch.
	/// Each branch returns quietly when its item, its item table entry or a cast is missing.
	/// </summary>
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if(mSellBtn != null)
        {
            mSellBtn.DrawBtn(mat);
        }

		if(mEquipBtn != null)
        {
            mEquipBtn.DrawBtn(mat);
        }

		if(mHelpBtn != null)
        {
            mHelpBtn.DrawBtn(mat);
        }

		if(mBuyBtn != null)
		{
			mBuyBtn.DrawBtn(mat);
		}

        string typeNumString = string.Empty;

        float fScale = TextureMgr.Instance.SCALE;
        float fKorLeftPosX = mRect.x + 20.0f* fScale;
        float fKorRightPosX = mRect.x + 369.0f* fScale;

        TextureMgr.AlignOPT leftAlign = TextureMgr.AlignOPT.LEFT_MID;
        TextureMgr.AlignOPT rightAlign = TextureMgr.AlignOPT.RIGHT_MID;
        string strFont = "font20";
        Color col = Color.white;
        Color col_orange = gs.gsColor.Orange;
        Color col_Darkgray = new Color(0, 0, 0, 0.4f);

        //// 아이템 강화 레벨
        float fTextInterval = 28.0f * fScale;
        float fDrawY = mRect.y + 20.0f * fScale;

        float x = mRect.x + 378.0f * fScale;
        float y = 0.0f * fScale;

        bool onSmallIcon = false;
        float xMove = 0.0f * fScale;
        float levelIntervalX = 28.0f * fScale;
        float levelIntervalY = 14.0f * fScale;

        float starStartX = mRect.x + 36.0f * fScale;
        float starStartY = mRect.y + 36.0f * fScale;
        if(GolfShopActionMgr.Instance.SelectLockerItemBtn == null)
        {
            // In the shop the chosen goods show: the prediction of a club, bag or cover against the one worn,
            // the description of another item.
            GoodsBase kGoods = GolfShopActionMgr.Instance.Goods;
            // Goods are compared by reference, so the prediction is rebuilt once per change of
            // goods. Moving to no goods also rebuilds it, which zeroes m_nChangeAbility.
            if (m_pGoods != kGoods)
            {
                m_pGoods = kGoods;
                SetGoodsChangeAbility(kGoods != null ? kGoods.m_Item : null);
            }
            // Only tab number 1 shows the stat comparison here. Other tabs show the goods'
            // localized description, or nothing when there are no goods.
            if (GolfShopActionMgr.Instance.ShopRightBorder.m_nTapNum == 1)
            {
                DrawGolfEquipmentInfo(fScale, fKorLeftPosX, fKorRightPosX, fTextInterval, fDrawY);
            }
            else if (kGoods != null && kGoods.m_Item != null)
            {
                TextureMgr.Instance.DrawFont(strFont, fKorLeftPosX, fDrawY + 14.0f * fScale,
                                             Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_Item.m_strDesc),
                                             col, TextureMgr.AlignOPT.LEFT_TOP);
            }
            // the shop's goods owned (a fashion set: its row's mHaveItem) offer no buy
            if (mBuyBtn != null && GolfShopActionMgr.Instance.ShopRightBorder is UI_ShopRightBorder)
            {
                // This is checked on every frame, so the button follows mHaveItem as soon as it
                // changes.
                if (GolfShopActionMgr.Instance.mHaveItem) mBuyBtn.Hide();
                else mBuyBtn.Show();
            }
            // Returning here skips the event banner at the end of Draw.
            return;
        }
        else
        {
            //1.----------------클럽------------------
            if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == ITEM_TYPE.CLUB)
            {
                // Club branch. The button's inventory item, GolfShopActionMgr.Item and its item
                // table entry must all exist, and Item must be a club; otherwise nothing more is
                // drawn this frame.
                if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mInvenItem == null)
                    return;

                if(GolfShopActionMgr.Instance.Item == null)
                {
                    Debug.Log(" Locker Left SelectItem Null ");
                    return;
                }
                
                ItemBase kItemBase = Singleton<ItemManager>.Instance.GetItem(GolfShopActionMgr.Instance.Item.m_iItemID);

				if(kItemBase == null)
				{
					Debug.Log(" Locker Left kItemBase Null :  " + GolfShopActionMgr.Instance.Item.m_iItemID );
					return;
				}

                InvenClubItem kClubItem = GolfShopActionMgr.Instance.Item as InvenClubItem;

                if(kClubItem == null)
                    return;
                
                InvenClubItem kEquipClubItem = Singleton<InvenManager>.Instance.GetEquipClub();

                // The difference is rebuilt only when the selected club, the worn club or the last
                // branch type has changed. Testing the worn club as well keeps the prediction
                // current after an equip. Selecting the worn club itself gives all zeros.
                if (m_pClubItem != kClubItem || m_pClubEquipItem != kEquipClubItem || m_eItemType != GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType)
                {
                    m_pClubItem = kClubItem;
                    m_pClubEquipItem = kEquipClubItem;

                    m_eItemType = GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType;

                    int[] arrAbility = (m_pClubItem != null) ? m_pClubItem.GetAbility() : new int[(int)ABILITY_TYPE.MAX];
                    int[] arrAbilityEquip = (m_pClubEquipItem != null) ? m_pClubEquipItem.GetAbility() : new int[(int)ABILITY_TYPE.MAX];
                    for (int i = 0; i < (int)ABILITY_TYPE.MAX; i++)
                    {
                        // Selected minus worn for each ability. Example: a selected control of 18
                        // against a worn control of 20 gives -2.
                        m_nChangeAbility[i] = arrAbility[i] - arrAbilityEquip[i];
                    }

                    StatCalculate();
                }

                //// 스탯(비거리, control, impact)
                DrawGolfEquipmentInfo(fScale, fKorLeftPosX, fKorRightPosX, fTextInterval, fDrawY);
                fDrawY += fTextInterval;

                typeNumString = ((kClubItem.m_Inven.enchantInfo.enchantLevelMax - kClubItem.m_Inven.enchantInfo.enchantLevel).ToString()) + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_68");

                fDrawY += fTextInterval;
            }
            //2.----------------의상------------------
            else if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == ITEM_TYPE.FASHION)
            {
                // Fashion branch. Owned items and owned sets show a notice and hide the buy
                // button. Unowned sets on sale show ability points, the money mark, the price and
                // the buy button. Anything else hides the buy button.
                UI_LockerFashionBtn2 kLockerFashionBtn = GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerFashionBtn2;
                if (kLockerFashionBtn == null)
                {
                    Debug.Log(" Locker Left SelectItem Null ");
                    return;
                }

                if(kLockerFashionBtn.mFashionItem == null)
                    return;
                
                ItemBase kItemBase = Singleton<ItemManager>.Instance.GetItem(kLockerFashionBtn.mFashionItem.m_iID);

                if (kItemBase == null)
                {
                    Debug.Log(" Locker Left kItemBase Null :  " + kLockerFashionBtn.mFashionItem.m_iID);
                    return;
                }

                ItemFashion kItemFashion = kItemBase as ItemFashion;

                if(kItemFashion == null)
                {
                    Debug.Log(" not fashionItem ");
                    return;
                }

                // This is null when the item has no set. That case falls through to the last else,
                // which only hides the buy button.
                FashionSet kFashionSet = Singleton<FashionSetManager>.Instance.GetSet(kItemFashion.m_iSetID);

                UI_LockerFashionBtn2 kLockerFashionBtn2 = GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerFashionBtn2;

                //인벤에 아이템 있는 경우
                if (GolfShopActionMgr.Instance.SelectLockerItemBtn.mInvenItem != null || (kLockerFashionBtn2 != null && kLockerFashionBtn2.IsHaveFashionSet()))
                {
                    // Owned case: the item is in the inventory, or the button reports the whole
                    // set as owned.
                    fDrawY += fTextInterval;
                    TextureMgr.Instance.DrawFont(strFont, mRect.x + mRect.width / 2, mRect.y + 50.0f * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_415"), col, TextureMgr.AlignOPT.CENTER_TOP);

					if (mBuyBtn != null && mBuyBtn.IsShow()) mBuyBtn.Hide();
                }
                //구매할 수 있는 의상의 경우
                else if (kFashionSet != null)
                {
                    // The set is buyable only when goods are attached and the shop id is above 0.
                    // Otherwise the unavailable notice is shown and the buy button is hidden.
                    if (kLockerFashionBtn.mGoods != null && kLockerFashionBtn.mFashionItem.m_iShopID > 0)
                    {
                        // Shows the set's ability points with a plus sign after the label; for
                        // example, 15 becomes "+15".
                        string priceText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + string.Format("+{0}", kFashionSet.m_iAbtPoint);
                        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, fDrawY - 5.0f * fScale, priceText, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.CENTER_TOP);

                        fDrawY += fTextInterval;
                        TextureMgr.Instance.DrawFont(strFont, mRect.x + mRect.width / 2, mRect.y + 50.0f * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_417"), col, TextureMgr.AlignOPT.CENTER_TOP);
                        fDrawY += fTextInterval;

                        //마크 표시
						if( mBuyBtn != null )
						{
							// Shown here because the owned and unavailable cases hide it.
							if( mBuyBtn.IsShow() == false ) mBuyBtn.Show();
							mBuyBtn.DrawBtn(mat);
						}

                        // The mark is drawn at half size left of centre, with the price to its
                        // right. Both are placed from the panel's centre.
                        float scale = 0.5f;
                        //골드 표시
						float goldX = mRect.center.x - 47.0f * fScale;
						float goldY = mRect.center.y - 30.0f * fScale;
						// 숫자
						float priceX = mRect.center.x + 40.0f * fScale;
						float priceY = mRect.center.y - 27.5f * fScale;

                        // The mark follows the goods' money type. A type that is not listed draws
                        // no mark, but the price still shows.
                        switch (kLockerFashionBtn.mGoods.GetInAppData._moneyType)
                        {
                            case eMoneyType.SP:
                                TextureMgr.Instance.DrawInfo(spMark, new Vector2(goldX, goldY), new Vector2(scale, scale), Color.white, TextureMgr.AlignOPT.CENTER_TOP); break;
                            case eMoneyType.GP:
                                TextureMgr.Instance.DrawInfo(gpMark, new Vector2(goldX, goldY), new Vector2(scale, scale), Color.white, TextureMgr.AlignOPT.CENTER_TOP); break;
                            case eMoneyType.HEART:
                                TextureMgr.Instance.DrawInfo(heartMark, new Vector2(goldX, goldY), new Vector2(scale, scale), Color.white, TextureMgr.AlignOPT.CENTER_TOP); break;
                            case eMoneyType.Mileage:
                                TextureMgr.Instance.DrawInfo(mileageMark, new Vector2(goldX, goldY), new Vector2(scale, scale), Color.white, TextureMgr.AlignOPT.CENTER_TOP); break;
                            default:
                                break;
                        }

                        // The price comes from GoodsManager.GetPrice, given the goods, and is
                        // drawn as plain digits.
                        string strPrice = Singleton<GoodsManager>.Instance.GetPrice(kLockerFashionBtn.mGoods).ToString();
						TextureMgr.Instance.DrawFont("font55_Main", priceX, priceY, strPrice, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.7f);
                    }
                    else
                    {
						if( mBuyBtn != null && mBuyBtn.IsShow() ) mBuyBtn.Hide();
						TextureMgr.Instance.DrawFont(strFont, mRect.x + mRect.width / 2, mRect.y + 50.0f * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_416"), col, TextureMgr.AlignOPT.CENTER_TOP);
                    }
                }
				else
				{
					if( mBuyBtn != null && mBuyBtn.IsShow() ) mBuyBtn.Hide();
				}
            }
            //3.----------------소모품------------------
            else if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == ITEM_TYPE.MATERIAL)
            {
                // Use items show only their localized description. A button that is not a
                // UI_LockerUseBtn2 stops drawing here.
                if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mInvenItem == null)
                    return;
              
                UI_LockerUseBtn2 kUseBtn =  GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerUseBtn2;

                if(kUseBtn == null)
                    return;
                 
                // If Item is not a use item, no text is drawn, but Draw still goes on to the
                // banner.
                InvenUseItem kInvenUseItem = GolfShopActionMgr.Instance.Item as InvenUseItem;
                if (kInvenUseItem != null)
                {
                    //// 아이템 설명			
                    TextureMgr.Instance.DrawFont(strFont, fKorLeftPosX, fDrawY  + 14.0f * fScale,
                                                 Singleton<LocalizedMgr>.Instance.GetLocalText(kInvenUseItem.m_ItemBase.m_strDesc),
                                                 col, TextureMgr.AlignOPT.LEFT_TOP);
                }	
            }
			             
			//4.---------------------보관함 Gift/Reward/Other  
			else if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == ITEM_TYPE.STORAGE)
            {	
                // Storage items show their description in the same way. They need a
                // UI_LockerEtcBtn2 button and an InvenEtcItem.
                if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mInvenItem == null)
                    return;
                
                UI_LockerEtcBtn2 kEtcBtn =  GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerEtcBtn2;
                 
                if(kEtcBtn == null)
                    return;
                 
                InvenEtcItem kInvenEtcItem = GolfShopActionMgr.Instance.Item as InvenEtcItem;

                if (kInvenEtcItem != null)
                {
                    //// 아이템 설명			
                    TextureMgr.Instance.DrawFont(strFont, fKorLeftPosX, fDrawY + 14.0f* fScale,
                                                 Singleton<LocalizedMgr>.Instance.GetLocalText(kInvenEtcItem.m_ItemBase.m_strDesc),
                                                 col, TextureMgr.AlignOPT.LEFT_TOP);
                }
            }
			// 골프백
			else if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == ITEM_TYPE.GOLFWARE)
			{
				// Golf bag branch. It mirrors the club branch with its own cache fields and
				// compares against the worn bag. The item table lookup uses the button's item id,
				// while the cast uses GolfShopActionMgr.Item.
				if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mInvenItem == null)
					return;

				UI_LockerGolfBagBtn2 kGolfbagtBtn2 = GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerGolfBagBtn2;

				if(kGolfbagtBtn2 == null || kGolfbagtBtn2.mInvenItem ==  null)
				{
					Debug.Log(" Locker Left SelectItem Null ");
					return;
				}

				ItemBase kItemBase = Singleton<ItemManager>.Instance.GetItem(kGolfbagtBtn2.mInvenItem.m_iItemID);

				if(kItemBase == null)
				{
					Debug.Log(" Locker Left kItemBase Null :  " + GolfShopActionMgr.Instance.Item.m_iItemID );
					return;
				}

				InvenGolfBagItem kGolfBagItem = GolfShopActionMgr.Instance.Item as InvenGolfBagItem;

				if(kGolfBagItem == null)
					return;
				InvenGolfBagItem kEquipGolfbagItem = Singleton<InvenManager>.Instance.GetEquipGolfBag();

                // Same cache test as for clubs. Switching from a club to a bag always recomputes,
                // because m_eItemType differs.
                if (m_pGolfBagItem != kGolfBagItem || m_pGolfBagEquipItem != kEquipGolfbagItem || m_eItemType != GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType)
				{
                    m_pGolfBagItem = kGolfBagItem;
                    m_pGolfBagEquipItem = kEquipGolfbagItem;

					m_eItemType = GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType;

                    int[] arrAbility    = (m_pGolfBagItem != null)      ? m_pGolfBagItem.GetAbility()       : new int[(int)ABILITY_TYPE.MAX];
                    int[] arrAbilityEquip = (m_pGolfBagEquipItem != null) ? m_pGolfBagEquipItem.GetAbility()  : new int[(int)ABILITY_TYPE.MAX];
                    for (int i = 0; i < (int)ABILITY_TYPE.MAX; i++)
                    {
                        m_nChangeAbility[i] = arrAbility[i] - arrAbilityEquip[i];
                    }

					StatCalculate();
				}

				//// 스탯(비거리, control, impact)
                DrawGolfEquipmentInfo(fScale, fKorLeftPosX, fKorRightPosX, fTextInterval, fDrawY);
                fDrawY += fTextInterval;

                typeNumString = ((kGolfBagItem.m_Inven.enchantInfo.enchantLevelMax - kGolfBagItem.m_Inven.enchantInfo.enchantLevel).ToString()) + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_68");

                fDrawY += fTextInterval;
			}
			// 골프 용품
			else if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == ITEM_TYPE.COVER)
			{
				// Cover branch. It mirrors the golf bag branch and compares against the worn
				// cover.
				if(GolfShopActionMgr.Instance.SelectLockerItemBtn.mInvenItem == null)
					return;

				UI_LockerCoverBtn2 kCoverBtn2 = GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerCoverBtn2;

				if(kCoverBtn2 == null || kCoverBtn2.mInvenItem ==  null)
				{
					Debug.Log(" Locker Left SelectItem Null ");
					return;
				}

				ItemBase kItemBase = Singleton<ItemManager>.Instance.GetItem(kCoverBtn2.mInvenItem.m_iItemID);

				if(kItemBase == null)
				{
					Debug.Log(" Locker Left kItemBase Null :  " + GolfShopActionMgr.Instance.Item.m_iItemID );
					return;
				}

				InvenCoverItem kCoverItem = GolfShopActionMgr.Instance.Item as InvenCoverItem;

				if(kCoverItem == null)
					return;
				
                InvenCoverItem kEquipCoverItem = Singleton<InvenManager>.Instance.GetEquipCover();

                // Recomputes when the cover, the worn cover or the last branch type changes, as
                // the other equipment branches do.
                if (m_pCoverItem != kCoverItem || m_pCoverEquipItem != kEquipCoverItem || m_eItemType != GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType)
                {
                    m_pCoverItem = kCoverItem;
                    m_pCoverEquipItem = kEquipCoverItem;

                    m_eItemType = GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType;

                    int[] arrAbility = (m_pCoverItem != null) ? m_pCoverItem.GetAbility() : new int[(int)ABILITY_TYPE.MAX];
                    int[] arrAbilityEquip = (m_pCoverEquipItem != null) ? m_pCoverEquipItem.GetAbility() : new int[(int)ABILITY_TYPE.MAX];
                    for (int i = 0; i < (int)ABILITY_TYPE.MAX; i++)
                    {
                        m_nChangeAbility[i] = arrAbility[i] - arrAbilityEquip[i];
                    }

                    StatCalculate();
                }

				//// 스탯(비거리, control, impact)
                DrawGolfEquipmentInfo(fScale, fKorLeftPosX, fKorRightPosX, fTextInterval, fDrawY);
                fDrawY += fTextInterval;
				
                typeNumString = ((kCoverItem.m_Inven.enchantInfo.enchantLevelMax - kCoverItem.m_Inven.enchantInfo.enchantLevel).ToString()) + Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_68");

                fDrawY += fTextInterval;
			}
        }

        // Drawn last, over the detail, and only when ActionOpenAni has made a banner.
        if(mEventBanner != null) mEventBanner.Draw(mat);
    }

    /// <summary>
    /// Paints the comparison block from the fields StatCalculate filled, starting at fY. First come
    /// the current ability totals, then one interval lower the differences, then three stat boxes
    /// spaced 62 units apart. Each box holds a label, the current value in orange, and the arrow
    /// and changed value in the change colour. At scale 1 the boxes start 10, 72 and 134 below the
    /// second step.
    /// </summary>
    private void DrawGolfEquipmentInfo(float fScale, float fLeftTextOffsetX, float fRightTextOffsetX, float fInterval, float fY)
    {
        TextureMgr.AlignOPT leftAlign = TextureMgr.AlignOPT.LEFT_MID;
        TextureMgr.AlignOPT rightAlign = TextureMgr.AlignOPT.RIGHT_MID;

        // Draws the current totals without the difference; the comparison is in the next row.
        TextureMgr.Instance.ALLDrawAbility(fLeftTextOffsetX, fY, mPower, mControl, mImpact, mStamina, Color.black, 0.0f, true, 1.1f, 1.1f);
        fY += fInterval;

        // Draws the signed differences held in m_nChangeAbility.
        TextureMgr.Instance.DrawChangeAbility(fRightTextOffsetX - 208.0f * fScale, fY + 6.0f * fScale, m_nChangeAbility, 1.0f, true);	// 스탯 비교

        fY += fInterval;

        TextureMgr.Instance.DrawInfo(mStatBg, new Vector2(fRightTextOffsetX - 178.0f * fScale, fY + 10.0f * fScale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mStatBg, new Vector2(fRightTextOffsetX - 178.0f * fScale, fY + 72.0f * fScale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mStatBg, new Vector2(fRightTextOffsetX - 178.0f * fScale, fY + 134.0f * fScale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font20", fRightTextOffsetX - 326.0f * fScale, fY + 24.0f * fScale, sTextStr[0], Color.black, leftAlign, 0, 0.83f);
        TextureMgr.Instance.DrawFont("font20", fRightTextOffsetX - 326.0f * fScale, fY + 86.0f * fScale, sTextStr[1], Color.black, leftAlign, 0, 0.83f);
        TextureMgr.Instance.DrawFont("font20", fRightTextOffsetX - 326.0f * fScale, fY + 148.0f * fScale, sTextStr[2], Color.black, leftAlign, 0, 0.83f);

        TextureMgr.Instance.DrawFont("font30_Main", fRightTextOffsetX - 326.0f * fScale, fY + 51.0f * fScale, mDistanceInfo, gs.gsColor.Orange, leftAlign, 0, 0.8f);
        TextureMgr.Instance.DrawFont("font30_Main", fRightTextOffsetX - 326.0f * fScale, fY + 113.0f * fScale, mImpactInfo, gs.gsColor.Orange, leftAlign, 0, 0.8f);
        TextureMgr.Instance.DrawFont("font30_Main", fRightTextOffsetX - 326.0f * fScale, fY + 175.0f * fScale, mControlInfo, gs.gsColor.Orange, leftAlign, 0, 0.8f);

        TextureMgr.Instance.DrawFont("font30", fRightTextOffsetX - 84.0f * fScale, fY + 51.0f * fScale, mChangeDistanceArrow, mChangeDistanceColor, rightAlign, 0, 0.6f);
        TextureMgr.Instance.DrawFont("font30", fRightTextOffsetX - 84.0f * fScale, fY + 113.0f * fScale, mChangeImpactArrow, mChangeImpactColor, rightAlign, 0, 0.6f);
        TextureMgr.Instance.DrawFont("font30", fRightTextOffsetX - 84.0f * fScale, fY + 175.0f * fScale, mChangeControlArrow, mChangeControlColor, rightAlign, 0, 0.6f);

        TextureMgr.Instance.DrawFont("font30_Main", fRightTextOffsetX + 1.0f * fScale, fY + 51.0f * fScale, mChangeDistanceInfo, mChangeDistanceColor, rightAlign, 0, 0.8f);
        TextureMgr.Instance.DrawFont("font30_Main", fRightTextOffsetX + 1.0f * fScale, fY + 113.0f * fScale, mChangeImpactInfo, mChangeImpactColor, rightAlign, 0, 0.8f);
        TextureMgr.Instance.DrawFont("font30_Main", fRightTextOffsetX + 1.0f * fScale, fY + 175.0f * fScale, mChangeControlInfo, mChangeControlColor, rightAlign, 0, 0.8f);
    }
	     
	/// <summary>
	/// Returns true for every tap.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
		InvenClubItem kClubItem = GolfShopActionMgr.Instance.Item as InvenClubItem;
		InvenGolfBagItem kBagItem = GolfShopActionMgr.Instance.Item as InvenGolfBagItem;
		InvenCoverItem kCoverItem = GolfShopActionMgr.Instance.Item as InvenCoverItem;

        bool bUseOptionButton = false;
        string optionMessage = string.Empty;

		return true;
	}

	public override void CloseBoarder()
	{
		// Hides the event banner before the base close runs.
		if( mEventBanner != null ) mEventBanner.Hide();
		base.CloseBoarder();
	}

	protected override void ActionCloseAni()
	{
        // The open button is created on mParentControl before this panel is destroyed, so the player can
        // reopen the panel.
        new UI_LockerLeftOpenBtn(mParentControl, "ios_btn_shop_info_open_normal", "ios_btn_shop_info_open_click", TextureMgr.AlignOPT.LEFT_MID, (GuiManager.Instance.MarginX / TextureMgr.Instance.SCALE + 11.0f), GuiManager.Instance.MarginY / TextureMgr.Instance.SCALE, GuiManager.Instance.MarginX / TextureMgr.Instance.SCALE, GuiManager.Instance.MarginY / TextureMgr.Instance.SCALE, ConstEHeader.EHTYPE.EH_LOCKSHOP_LEFT_OPEN_BTN);

		mCloseBtn.Destroy(false);
		// The panel itself is destroyed last, after the open button has been created and the close
		// button removed.
		Destroy(false);
	}

	/// <summary>
	/// After the base open, this rebuilds the hit areas from the panel's rect and creates the event
	/// banner once, if CreateChildControl found data. Later opens only show the existing banner
	/// again.
	/// </summary>
	public override void ActionOpenAni()
	{
		base.ActionOpenAni();

        SetTouchRect();

        // Builds the remaining-time banner with the stored banner type, placed 120 across and 125
        // down from the top left.
        if (pEventBannerData != null && mEventBanner == null) mEventBanner = new UI_EventBanner_RemainTime(this, TextureMgr.AlignOPT.LEFT_TOP, 0.0f + 120.0f, 0.0f + 125.0f, pEventBannerData.m_eType);

        if (mEventBanner != null) mEventBanner.Show();
	}

    /// <summary>
    /// Stat-row tips work only on the club tab. Elsewhere the index is cleared and false is
    /// returned without calling the base handler. A touch while a tip index is set only clears the
    /// index, so touches alternate between opening and closing. Otherwise the first row that
    /// contains the point opens a tip; a hit in the second row gives index 2.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
		if(GolfShopActionMgr.Instance.mSelectLockerTap != UI_ShopRightBorderBase.TapIndex.CLUB)
		{
			mTouchIndex = 0;
			return false;
		}

        if (mTouchIndex != 0)
        {
            mTouchIndex = 0;
        }
        else
        {
            for (int i = 0; i < (int)ABILITY_TYPE.MAX - 1; i++)
            {
                if (mTouchRect[i].Contains(position))
                {
                    // A new tip replaces the stored reference; the loop stops at the first row
                    // hit.
                    mTouchIndex = i + 1;
                    mLockerLeftTip = new UI_LockerLeftTip(mTouchIndex, mPower); //게임 플레이에 보여지는 툴팁과 같으므로 미리 구해진 power를 넘겨준다
                    break;
                }
            }
        }

        // Every touch on the club tab also goes to the base handler.
        return base.onTouchUp_1(position);
    }

    /// <summary>
    /// Resetting the index lets the next touch hit-test the rows again instead of only clearing the
    /// index.
    /// </summary>
    public void LockerLeftTipEnd()
	{
		mLockerLeftTip = null;
        mTouchIndex = 0;
	}
}
