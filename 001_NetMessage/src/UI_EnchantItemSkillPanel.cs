/*
 * Draws and runs the panel where an item's three skill rows are raised by spending a selected
 * material. The constructor copies the target item from GolfShopActionMgr into the shared
 * ItemSkillLevelMgr singleton and reads per-row flags and texts for the item's type and rank. It
 * also registers the panel as the manager's mPanelControl until onDestroy. Skill points, maxima,
 * bonus totals and the round state all live in that singleton and are reread on every Draw, which
 * switches between the ready, progress and result views. A round runs Ready, then the Run button's
 * request, then StartSkillUp and the scheduled EndSkillUp; a touch-up in the result state calls
 * Ready again.
 */
using UnityEngine;
using System.Security;

/// <summary>
/// Child controls such as the gauges, buttons and result overlay are drawn by base.Draw partway
/// through Draw. Textures drawn after that call therefore land over them.
/// </summary>
public class UI_EnchantItemSkillPanel : GuiControl
{
	/// <summary>
	/// Localized item name, shortened once in the constructor and drawn in DrawItemInfo. It is
	/// never refreshed after construction.
	/// </summary>
	string			sItemName	= string.Empty;

	TexInfo mBG;

	TexInfo mBgTop;
	TexInfo mBgMid;
	TexInfo mBgBot;

	/// <summary>
	/// Opens the material selection popup. It is created in Ready and destroyed in StartSkillUp, so
	/// it exists only between rounds.
	/// </summary>
	UI_TextBtn	mMaterialSelect;

	/// <summary>
	/// There is one icon set per item type (club, bag, cover). Draw picks a set from the manager's
	/// type flags and places icon n beside skill row n.
	/// </summary>
	TexInfo mIconClubSkill1;
	TexInfo mIconClubSkill2;
	TexInfo mIconClubSkill3;
	
	TexInfo mIconBagSkill1;
	TexInfo mIconBagSkill2;
	TexInfo mIconBagSkill3;

	TexInfo mIconCoverSkill1;
	TexInfo mIconCoverSkill2;
	TexInfo mIconCoverSkill3;

	/// <summary>
	/// The enchant info, mItemRank and nClubOptionAbility fields are overwritten from the item on
	/// every DrawItemInfo call, so they follow the item between frames.
	/// </summary>
	NetMessage.ENCHANTINFO	mEnchantInfo;
	/// <summary>
	/// Replaced by the array that GetClubOptionAbility returns, then indexed with
	/// UI_ItemListCellTileClub option constants when the ability totals are summed.
	/// </summary>
	int[]			nClubOptionAbility	= new int[4];
	InvenItemBase	mInvenItemBase;

	/// <summary>
	/// Sends the "Run" event. Like mMaterialSelect, it lives only from Ready until StartSkillUp.
	/// </summary>
	UI_TextBtn mRunBtn;

	// 레벨표시
	int mItemRank;
	TexInfo mItemSkillGrade1;
	TexInfo mItemSkillGrade2;
	TexInfo mItemSkillGrade3;

	// 설명글
	string mTypeBonusStr;
	string mGuideStr2;
	string mGuideStr3;

    string mDetailText1;
    string mDetailText2;
    string mDetailText3;

	/// <summary>
	/// Current-fill bars for skill rows 1 to 3. The _ex bars share their positions and show where
	/// the fill would reach with a bonus; see SetGauge.
	/// </summary>
	UI_ResultGaugeNew mGauge1;
	UI_ResultGaugeNew mGauge2;
	UI_ResultGaugeNew mGauge3;
	UI_ResultGaugeNew mGauge1_ex;
	UI_ResultGaugeNew mGauge2_ex;
	UI_ResultGaugeNew mGauge3_ex;

	/// <summary>
	/// Draw chooses these overlays per row. An inactive row gets the lock cover and lock icon; a
	/// row whose points equal its maximum gets the master bar.
	/// </summary>
	TexInfo mMasterGauge;
	TexInfo mLockGauge;
	TexInfo mLockerImg;
	
	TexInfo mMaterialIcon;

	UI_EnchantItemGauge mGauge;
	/// <summary>
	/// EndSkillUp stops this sound, and only when it is non-null.
	/// </summary>
	AudioSource mGaugeSound;
	GuiOneShotAni_Enchant mOneShotAni;

	/// <summary>
	/// Per-row activation flags, fixed at construction from IsActive for the item's type and rank.
	/// Inactive rows get the lock overlay in Draw and ignore taps in onTap_1.
	/// </summary>
	bool mIsActive1 = false;
	bool mIsActive2 = false;
	bool mIsActive3 = false;

	TexInfo mOptionHelpBtn;

	int mTempBonus;

    public UI_EnchantItemSkillPanel(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        mBG = TaiManager.Instance.GetInfo("skillful_back_full");

		mBgTop = TaiManager.Instance.GetInfo("skillful_item_back");
		mBgMid = TaiManager.Instance.GetInfo("skillful_value_back");
		mBgBot = TaiManager.Instance.GetInfo("Untitled-14");

		mIconClubSkill1 = TaiManager.Instance.GetInfo("skillful_4w");
		mIconClubSkill2 = TaiManager.Instance.GetInfo("skillful_2i");
		mIconClubSkill3 = TaiManager.Instance.GetInfo("skillful_2w");

		mIconBagSkill1 = TaiManager.Instance.GetInfo("skillful_bag1");
		mIconBagSkill2 = TaiManager.Instance.GetInfo("skillful_bag2");
		mIconBagSkill3 = TaiManager.Instance.GetInfo("skillful_bag3");

		mIconCoverSkill1 = TaiManager.Instance.GetInfo("skillful_cover1");
		mIconCoverSkill2 = TaiManager.Instance.GetInfo("skillful_cover2");
		mIconCoverSkill3 = TaiManager.Instance.GetInfo("skillful_cover3");

        // The panel is sized to the full background texture and aligned inside the parent's rect
        // with the given alignment and margins. Init runs before any child below is created, and
        // every child passes this panel as its parent.
        OriginalInfo rect = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, mBG.Width, mBG.Height);

        Init(parent, rect);
		// Adds the overlay child defined at the end of this class. It only forwards touch-ups back
		// to this panel.
		new UI_EnchantItemSkillResult(this);

		// 숙련도바 물음표 버튼
		mOptionHelpBtn = TaiManager.Instance.GetInfo("ios_img_record_list_info");

		// 만렙,락게이지
		mMasterGauge = TaiManager.Instance.GetInfo("skillful_bar_master");
		mLockGauge = TaiManager.Instance.GetInfo("skillful_bar_lock_cover");
		mLockerImg = TaiManager.Instance.GetInfo("skillful_bar_lock_icon");

		// 결과 시, 숙련도가 초과할 때, 초과분 표시
		// create before mGauge_1,2,3
		mGauge1_ex = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 77f, 435f, 588, null, "skillful_bar_up_mid");
		mGauge2_ex = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 77f, 474f, 588, null, "skillful_bar_up_mid");
		mGauge3_ex = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 77f, 513f, 588, null, "skillful_bar_up_mid");

		// create before 난입
		mGauge1 = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 77f, 435f, 588, null, "skillful_bar_mid");
		mGauge2 = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 77f, 474f, 588, null, "skillful_bar_mid");
		mGauge3 = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 77f, 513f, 588, null, "skillful_bar_mid");

		// 숙련도 라벨
		mItemSkillGrade1 = TaiManager.Instance.GetInfo("skillful_star1");
		mItemSkillGrade2 = TaiManager.Instance.GetInfo("skillful_star2");
		mItemSkillGrade3 = TaiManager.Instance.GetInfo("skillful_star3");

		// value set
		ItemSkillLevelMgr.Instance.Item = GolfShopActionMgr.Instance.Item;
		mInvenItemBase = ItemSkillLevelMgr.Instance.Item;

		// 숙련도바 채우기
		SetGauge ();
		
		// The item type decides the cast, the localization key and the eITEM_TYPE passed to the
		// manager. Anything that is neither club nor golf bag takes the cover branch. All three
		// branches query rows 1 to 3 with the item's rank.
		if (ItemSkillLevelMgr.Instance.IsClubSkillLevel) {
			InvenClubItem item = mInvenItemBase as InvenClubItem;
			sItemName = LocalizedMgr.Instance.GetLocalText(item.m_ItemBase.m_strName, false);
			mIsActive1 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 1 );
			mIsActive2 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2 );
			mIsActive3 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3 );

			// Row 1 has no guide string. Draw shows its points directly, while rows 2 and 3 show
			// guide text until the row before them reaches its maximum.
			mTypeBonusStr = LocalizedMgr.Instance.GetLocalText("SOURCECODE_1703");
			mGuideStr2 = ItemSkillLevelMgr.Instance.GetGuideStr(NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2);
			mGuideStr3 = ItemSkillLevelMgr.Instance.GetGuideStr(NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3);

            // Detail texts are stored as localization keys and resolved only when a row is tapped
            // in onTap_1.
            mDetailText1 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 1);
            mDetailText2 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2);
            mDetailText3 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3);
        }
		else if (ItemSkillLevelMgr.Instance.IsGolfBagSkillLevel) {
			InvenGolfBagItem item = mInvenItemBase as InvenGolfBagItem;
			sItemName = LocalizedMgr.Instance.GetLocalText(item.m_ItemBase.m_strName, false);
			mIsActive1 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 1 );
			mIsActive2 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2 );
			mIsActive3 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3 );

			mTypeBonusStr = LocalizedMgr.Instance.GetLocalText("SOURCECODE_1704");
			mGuideStr2 = ItemSkillLevelMgr.Instance.GetGuideStr(NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2);
			mGuideStr3 = ItemSkillLevelMgr.Instance.GetGuideStr(NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3);

            mDetailText1 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 1);
            mDetailText2 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2);
            mDetailText3 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3);
        }
		else {
			InvenCoverItem item = mInvenItemBase as InvenCoverItem;
			sItemName = LocalizedMgr.Instance.GetLocalText(item.m_ItemBase.m_strName, false);
			mIsActive1 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 1 );
			mIsActive2 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2 );
			mIsActive3 = ItemSkillLevelMgr.Instance.IsActive( NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3 );

			mTypeBonusStr = LocalizedMgr.Instance.GetLocalText("SOURCECODE_1705");
			mGuideStr2 = ItemSkillLevelMgr.Instance.GetGuideStr(NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2);
			mGuideStr3 = ItemSkillLevelMgr.Instance.GetGuideStr(NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3);

            mDetailText1 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 1);
            mDetailText2 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 2);
            mDetailText3 = ItemSkillLevelMgr.Instance.GetDetailStr(NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)(item.m_Inven.itemRank), 3);
        }
		
		// The name is shortened with font20, a 320-unit width times TextureMgr.SCALE and the same
		// 1.5 size factor used when it is drawn, so the drawn name fits that width.
		sItemName = CUtil.Instance.StringReduece("font20", sItemName, 320 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.5f);
        
		// Gauge control placed in the item header area. It is created after the skill bars and put
		// on layer 2.
		mGauge = new UI_EnchantItemGauge(this, TextureMgr.AlignOPT.LEFT_TOP, 23, 66, 670, 130);

        mGauge.SetLayer(2);

        // Lets code holding the shared manager reach this panel. onDestroy clears the reference.
        ItemSkillLevelMgr.Instance.mPanelControl = this;
        // Ready resets the round state and creates both buttons, so a new panel always opens ready
        // for material selection.
        Ready();
    }

	/// <summary>
	/// Previews the bonus the manager currently totals, so the _ex bars show how far the selected
	/// material would fill the rows.
	/// </summary>
	public void SetGaugeWithBonus()
	{
		SetGauge( ItemSkillLevelMgr.Instance.TotalBonus() );
	}

	/// <summary>
	/// Spreads tempBonus across the rows in order: only the first row below its maximum receives
	/// it, any excess spills into the next row, and each overflow fill is capped at 1. Example:
	/// with points 80/100, 0/200 and 0/300 and a bonus of 50, row 1 gets min(1, 130/100) = 1 with
	/// 30 left over. Row 2 gets 30/200 = 0.15, and the new leftover is 30 - 200 = -170, so row 3
	/// stays 0. The current bars show 0.8, 0 and 0.
	/// </summary>
	public void SetGauge(int tempBonus = 0)
	{
		// All overflow bars are cleared first so an earlier preview does not remain on rows the
		// new bonus no longer reaches. If every row is at its maximum, all three stay 0.
		mGauge1_ex.SetStart( 0f );
		mGauge2_ex.SetStart( 0f );
		mGauge3_ex.SetStart( 0f );

		if (ItemSkillLevelMgr.Instance.mSkillPoint1 < ItemSkillLevelMgr.Instance.mSkillPointMax1) {
			mGauge1_ex.SetStart( Mathf.Min( 1f, (float)(ItemSkillLevelMgr.Instance.mSkillPoint1 + tempBonus) / (float)ItemSkillLevelMgr.Instance.mSkillPointMax1 ) );

			// Points left after filling row 1. Only a positive remainder carries into row 2, where
			// it is added to that row's own current points.
			int leftTempBonus = ItemSkillLevelMgr.Instance.mSkillPoint1 + tempBonus - ItemSkillLevelMgr.Instance.mSkillPointMax1;
			if(leftTempBonus > 0)
			{
				mGauge2_ex.SetStart( Mathf.Min( 1f, (float)(ItemSkillLevelMgr.Instance.mSkillPoint2 + leftTempBonus) / (float)ItemSkillLevelMgr.Instance.mSkillPointMax2 ) );

				leftTempBonus = ItemSkillLevelMgr.Instance.mSkillPoint2 + leftTempBonus - ItemSkillLevelMgr.Instance.mSkillPointMax2;

				if(leftTempBonus > 0)
				{
					mGauge3_ex.SetStart( Mathf.Min (1f, (float)(ItemSkillLevelMgr.Instance.mSkillPoint3 + leftTempBonus) / (float)ItemSkillLevelMgr.Instance.mSkillPointMax3 ));
				}
			}
		}
		else if(ItemSkillLevelMgr.Instance.mSkillPoint2 < ItemSkillLevelMgr.Instance.mSkillPointMax2)
		{
			// Row 1 is already full, so the bonus starts at row 2 and can spill only into row 3.
			mGauge2_ex.SetStart( Mathf.Min( 1f, (float)(ItemSkillLevelMgr.Instance.mSkillPoint2 + tempBonus) / (float)ItemSkillLevelMgr.Instance.mSkillPointMax2 ) );

			// For example, 150/200 plus a bonus of 80 leaves 30 for row 3.
			int leftTempBonus = ItemSkillLevelMgr.Instance.mSkillPoint2 + tempBonus - ItemSkillLevelMgr.Instance.mSkillPointMax2;
			if(leftTempBonus > 0)
			{
				mGauge3_ex.SetStart( Mathf.Min (1f, (float)(ItemSkillLevelMgr.Instance.mSkillPoint3 + leftTempBonus) / (float)ItemSkillLevelMgr.Instance.mSkillPointMax3 ) );
			}
		}
		else if(ItemSkillLevelMgr.Instance.mSkillPoint3 < ItemSkillLevelMgr.Instance.mSkillPointMax3)
		{
			// Only row 3 is below its maximum, so nothing can spill further. Any excess is cut off
			// by the cap at 1.
			mGauge3_ex.SetStart( Mathf.Min (1f, (float)(ItemSkillLevelMgr.Instance.mSkillPoint3 + tempBonus) / (float)ItemSkillLevelMgr.Instance.mSkillPointMax3 ) );
		}

		// Current bars are plain ratios of points to maximum and ignore the bonus.
		mGauge1.SetStart( (float)ItemSkillLevelMgr.Instance.mSkillPoint1 / (float)ItemSkillLevelMgr.Instance.mSkillPointMax1 );
		mGauge2.SetStart( (float)ItemSkillLevelMgr.Instance.mSkillPoint2 / (float)ItemSkillLevelMgr.Instance.mSkillPointMax2 );
		mGauge3.SetStart( (float)ItemSkillLevelMgr.Instance.mSkillPoint3 / (float)ItemSkillLevelMgr.Instance.mSkillPointMax3 );
	}

	/// <summary>
	/// Returns the panel and the shared manager to the start of a round. It clears the material
	/// selection, composed texture, grade and material rank, resets the bonus values, sets the
	/// ready state and removes an old result animation. It then rebuilds both buttons. It is called
	/// from the constructor and from onTouchUp_1 while a result is showing.
	/// </summary>
	void Ready()
	{
		ItemSkillLevelMgr.Instance.ClearMaterialList();
		
		ItemSkillLevelMgr.Instance.mSelectedComposeTex = null;
		ItemSkillLevelMgr.Instance.mSelectedEnchantGrade = 0;

		// The ready state makes Draw show DrawMaterialInfo and makes onTap_1 answer taps on the
		// material columns.
		ItemSkillLevelMgr.Instance.SetToReady();
		ItemSkillLevelMgr.Instance.mMaterialItemRank = 0;

		ItemSkillLevelMgr.Instance.InitBonusValue();

        // Removes the result animation from the previous round before new buttons appear.
        DestroyOneShotAni();
		// RunEvent matches the event strings "OpenSubPopup" and "Run", so a change here must be
		// made there too. Both buttons are recreated here because StartSkillUp destroys them.
		mMaterialSelect = new UI_TextBtn(this, "skillful_start_bt_normal", "skillful_start_bt_normal", LocalizedMgr.Instance.GetLocalText("SOURCECODE_1716"), "OpenSubPopup", TextureMgr.AlignOPT.LEFT_TOP, 270, 333, false);
		mRunBtn = new UI_TextBtn(this, "skillful_start_bt_normal", "skillful_start_bt_click", LocalizedMgr.Instance.GetLocalText("SOURCECODE_1709"), "Run", TextureMgr.AlignOPT.LEFT_TOP, 486, 333, false);
	}

	/// <summary>
	/// Starts the level-up presentation. It destroys both buttons so no further material change or
	/// Run request can be made while it plays, then schedules EndSkillUp.
	/// </summary>
	public void StartSkillUp()
	{
		MixItemMgr.Instance.mClickedBtnID = -1;

		// 강화 진행중 충전버튼, 강화버튼 Hide
		mMaterialSelect.Destroy(false);
		mRunBtn.Destroy(false);
		
		// ScheduleMgr runs EndSkillUp later with a delay argument of 100. That delay is the gap
		// between hiding the buttons and showing the result.
		ScheduleMgr.Instance.AddFunc(new ReserveFunc(this.EndSkillUp), 100);
	}

	/// <summary>
	/// Ends the presentation. It tells the manager the animation ended, plays the particle, picks
	/// the result animation from mBonusType, plays the success sound and stops the gauge sound if
	/// one is held. For an mBonusType other than 1, 2 or 3, no result animation is created.
	/// </summary>
	public void EndSkillUp()
    {
		ItemSkillLevelMgr.Instance.EndAni();

		// 물 파티클
		new UI_Particle(this, "prefabs/p_enchant", new Vector3(0.036f, 0.782f, 0f));
		if(ItemSkillLevelMgr.Instance.mBonusType == 1)
		{
			// Each animation is centred on the panel, 15 scaled units below its middle.
			// OneShotAniEnd is called right after the animation is created rather than when it
			// finishes. The instance is kept so DestroyOneShotAni can remove it in the next Ready.
			mOneShotAni = new GuiOneShotAni_Enchant(this,
				"TinyAni/enchant_success",
				new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 15*TextureMgr.Instance.SCALE),
				null);
			ItemSkillLevelMgr.Instance.OneShotAniEnd();
		} else if(ItemSkillLevelMgr.Instance.mBonusType == 2) {
			mOneShotAni = new GuiOneShotAni_Enchant(this,
				"TinyAni/enchant_great",
				new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 15*TextureMgr.Instance.SCALE),
				null);
			ItemSkillLevelMgr.Instance.OneShotAniEnd();
		} else if(ItemSkillLevelMgr.Instance.mBonusType == 3) {
			mOneShotAni = new GuiOneShotAni_Enchant(this,
				"TinyAni/enchant_excellent",
				new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 15*TextureMgr.Instance.SCALE),
				null);
			ItemSkillLevelMgr.Instance.OneShotAniEnd();
		}

		EffectSoundManager.Instance.PlayOneShot("UI/Enchant/Enhance_success", 1f);

		// mGaugeSound may be null, so the stop call is skipped in that case.
		if( mGaugeSound != null )
		{
			EffectSoundManager.Instance.Stop(mGaugeSound);
		}
    }

    /// <summary>
    /// Clearing the field after Destroy makes a second call do nothing. Ready relies on this at
    /// every round start, including the very first, when no animation exists.
    /// </summary>
    public void DestroyOneShotAni()
    {
        if (mOneShotAni != null)
        {
            mOneShotAni.Destroy(false);
            mOneShotAni = null;
        }
    }

    /// <summary>
    /// Ready-state view of the material bonus. It draws two background strips, then six columns at
    /// x 97, 206, 312, 419, 532 and 639, each with a label at y 235 and its mTotalValue entry at y
    /// 283. It adds one help icon per column and the summed TotalBonus below. The column x
    /// positions fall inside the tap ranges used in onTap_1.
    /// </summary>
    void DrawMaterialInfo() {
		TextureMgr.Instance.DrawInfo(mBgMid, mRect.x + 41*GuiControl.SCALE, mRect.y + 220*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mBgMid, mRect.x + 41*GuiControl.SCALE, mRect.y + 271*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);

		// 상락 
		TextureMgr.Instance.DrawFont("font20", mRect.x + 97*GuiControl.SCALE, mRect.y + 235*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1751", false), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		// Index 0 is always printed as a bare number, even when it is zero, and without a plus
		// sign.
		TextureMgr.Instance.DrawFont("font20", mRect.x + 97*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, ""+ItemSkillLevelMgr.Instance.mTotalValue[0], Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		// 중락
		TextureMgr.Instance.DrawFont("font20", mRect.x + 206*GuiControl.SCALE, mRect.y + 235*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1752", false), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		// Indices 1 to 5 show a dash when zero. Index 1 prints its bare number, while indices 2 to
		// 5 get a leading plus, e.g. 12 is drawn as "+12".
		if(ItemSkillLevelMgr.Instance.mTotalValue[1] == 0)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + 206*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 206*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, ""+ItemSkillLevelMgr.Instance.mTotalValue[1], Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}
		
		// 하락 
		TextureMgr.Instance.DrawFont("font20", mRect.x + 312*GuiControl.SCALE, mRect.y + 235*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1753", false), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		if(ItemSkillLevelMgr.Instance.mTotalValue[2] == 0)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + 312*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 312*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "+"+ItemSkillLevelMgr.Instance.mTotalValue[2], Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}
		// 금락 
		TextureMgr.Instance.DrawFont("font20", mRect.x + 419*GuiControl.SCALE, mRect.y + 235*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1706"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		if(ItemSkillLevelMgr.Instance.mTotalValue[3] == 0)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + 419*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 419*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "+"+ItemSkillLevelMgr.Instance.mTotalValue[3], Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}
		// 다락 
		TextureMgr.Instance.DrawFont("font20", mRect.x + 532*GuiControl.SCALE, mRect.y + 235*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1707"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		if(ItemSkillLevelMgr.Instance.mTotalValue[4] == 0)
		{
			// Index 4 is the only one whose zero dash is drawn in gs.gsColor.Orange. Its non-zero
			// value is white like the others.
			TextureMgr.Instance.DrawFont("font20", mRect.x + 532*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "-", gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 532*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "+"+ItemSkillLevelMgr.Instance.mTotalValue[4], Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}
		// VIP 
		TextureMgr.Instance.DrawFont("font20", mRect.x + 639*GuiControl.SCALE, mRect.y + 235*GuiControl.SCALE, "VIP", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		if(ItemSkillLevelMgr.Instance.mTotalValue[5] == 0)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + 639*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "-", Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 639*GuiControl.SCALE, mRect.y + 283*GuiControl.SCALE, "+"+ItemSkillLevelMgr.Instance.mTotalValue[5], Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}
		

		TextureMgr.Instance.DrawFont("font30", mRect.x + 155*GuiControl.SCALE, mRect.y + 349*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1708"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		// This total is TotalBonus before any result multiplier. Draw applies mNormal, mGreat or
		// mExcellent only in the result state.
		TextureMgr.Instance.DrawFont("font30", mRect.x + 155*GuiControl.SCALE, mRect.y + 390*GuiControl.SCALE, ""+ItemSkillLevelMgr.Instance.TotalBonus(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);

		// The help icons sit just above each column label at y 211. onTap_1 handles taps by column
		// x range, not by hit-testing these icons.
		TextureMgr.Instance.DrawInfo( mOptionHelpBtn,  mRect.x + 116*GuiControl.SCALE, mRect.y + 211*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( mOptionHelpBtn,  mRect.x + 222*GuiControl.SCALE, mRect.y + 211*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( mOptionHelpBtn,  mRect.x + 342*GuiControl.SCALE, mRect.y + 211*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( mOptionHelpBtn,  mRect.x + 448*GuiControl.SCALE, mRect.y + 211*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( mOptionHelpBtn,  mRect.x + 555*GuiControl.SCALE, mRect.y + 211*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( mOptionHelpBtn,  mRect.x + 659*GuiControl.SCALE, mRect.y + 211*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
	}

    /// <summary>
    /// Draws back to front. First come the backgrounds, the item header and the view for the
    /// manager's current state. Then base.Draw draws the children. Last come the help icons, the
    /// per-row lock or master overlays with row text, and the skill icons for the item's type.
    /// </summary>
    public override void Draw(Material mat)
    {
		TextureMgr.Instance.DrawInfo( mBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP );

		TextureMgr.Instance.DrawInfo( mBgTop, mRect.x + 18*GuiControl.SCALE, mRect.y + 51*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		TextureMgr.Instance.DrawInfo( mBgBot, mRect.x+16*GuiControl.SCALE, mRect.y+422*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );

        DrawItemInfo();


        // Only one state view is drawn per frame. The progress view is empty, so nothing
        // state-specific appears while the manager is progressing.
        if (ItemSkillLevelMgr.Instance.IsReadyState())
        {
			DrawMaterialInfo();
        }
        else if (ItemSkillLevelMgr.Instance.IsProgressState())
        {
            DrawProgress();
        }
        else if (ItemSkillLevelMgr.Instance.IsResultState())
        {
            // The result text scales TotalBonus by the multiplier for mBonusType and rounds up.
            // Example: a total of 30 with mGreat at 1.5 gives 45; with 1.25 it gives 37.5, shown
            // as 38. Any other bonus type shows the unscaled total.
            float decBonus = ItemSkillLevelMgr.Instance.TotalBonus();
            if (ItemSkillLevelMgr.Instance.mBonusType == 1)
            {
				decBonus *= ItemSkillLevelMgr.Instance.mNormal;
            }
            else if (ItemSkillLevelMgr.Instance.mBonusType == 2)
            {
				decBonus *= ItemSkillLevelMgr.Instance.mGreat;
            }
            else if (ItemSkillLevelMgr.Instance.mBonusType == 3)
            {
				decBonus *= ItemSkillLevelMgr.Instance.mExcellent;
            }

            string bonus = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1715", false), Mathf.CeilToInt(decBonus).ToString() );
						
			TextureMgr.Instance.DrawFont("font20", mRect.x + 358*GuiControl.SCALE, mRect.y+365*GuiControl.SCALE, bonus, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
        }

        // Children such as the skill bars and buttons are drawn here, before the overlays below.
        // That order lets the lock covers and master bars lie over the bars.
        base.Draw(mat);

		// 스킬 설명 버튼
		TextureMgr.Instance.DrawInfo(mOptionHelpBtn, mRect.x + 668 * GuiControl.SCALE, mRect.y + 427 * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mOptionHelpBtn, mRect.x + 668 * GuiControl.SCALE, mRect.y + 467 * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mOptionHelpBtn, mRect.x + 668 * GuiControl.SCALE, mRect.y + 507 * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);

		// Row 1 is locked if inactive. It shows the master bar and label when its points exactly
		// equal the maximum, and otherwise shows the text "points / max".
		if(!mIsActive1) {
			TextureMgr.Instance.DrawInfo(mLockGauge, mRect.x + 74*GuiControl.SCALE, mRect.y+434*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawInfo(mLockerImg, mRect.x + 345*GuiControl.SCALE, mRect.y + 426*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		} else if(ItemSkillLevelMgr.Instance.mSkillPoint1 == ItemSkillLevelMgr.Instance.mSkillPointMax1) {
			TextureMgr.Instance.DrawInfo(mMasterGauge, mRect.x + 75*GuiControl.SCALE, mRect.y+435*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font20", mRect.x + 360*GuiControl.SCALE, mRect.y + 449*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1711"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 360*GuiControl.SCALE, mRect.y + 449*GuiControl.SCALE, ItemSkillLevelMgr.Instance.mSkillPoint1 + " / " + ItemSkillLevelMgr.Instance.mSkillPointMax1, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}

		// Row 2 shows its numbers only once row 1 is at its maximum. Before that it shows the
		// localized guide string mGuideStr2.
		if(!mIsActive2) {
			TextureMgr.Instance.DrawInfo(mLockGauge, mRect.x + 74*GuiControl.SCALE, mRect.y+474*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawInfo(mLockerImg, mRect.x + 345*GuiControl.SCALE, mRect.y + 464*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		} else if(ItemSkillLevelMgr.Instance.mSkillPoint2 == ItemSkillLevelMgr.Instance.mSkillPointMax2) {
			TextureMgr.Instance.DrawInfo(mMasterGauge, mRect.x + 75*GuiControl.SCALE, mRect.y+475*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font20", mRect.x + 360*GuiControl.SCALE, mRect.y + 487*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1711"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else  if(ItemSkillLevelMgr.Instance.mSkillPoint1 == ItemSkillLevelMgr.Instance.mSkillPointMax1) {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 360*GuiControl.SCALE, mRect.y + 487*GuiControl.SCALE, ItemSkillLevelMgr.Instance.mSkillPoint2 + " / " + ItemSkillLevelMgr.Instance.mSkillPointMax2, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 360*GuiControl.SCALE, mRect.y + 487*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText(mGuideStr2), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}
		
		// Row 3 follows the same pattern as row 2. Its numbers appear once row 2 equals its
		// maximum, and row 1 is not checked.
		if(!mIsActive3) {
			TextureMgr.Instance.DrawInfo(mLockGauge, mRect.x + 74*GuiControl.SCALE, mRect.y+513*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawInfo(mLockerImg, mRect.x + 345*GuiControl.SCALE, mRect.y + 505*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
		} else if(ItemSkillLevelMgr.Instance.mSkillPoint3 == ItemSkillLevelMgr.Instance.mSkillPointMax3) {
			TextureMgr.Instance.DrawInfo(mMasterGauge, mRect.x + 75*GuiControl.SCALE, mRect.y + 515*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font20", mRect.x + 360*GuiControl.SCALE, mRect.y + 526*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1711"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else  if(ItemSkillLevelMgr.Instance.mSkillPoint2 == ItemSkillLevelMgr.Instance.mSkillPointMax2) {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 360*GuiControl.SCALE, mRect.y + 526*GuiControl.SCALE, ItemSkillLevelMgr.Instance.mSkillPoint3 + " / " + ItemSkillLevelMgr.Instance.mSkillPointMax3, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		} else {
			TextureMgr.Instance.DrawFont("font20", mRect.x + 360*GuiControl.SCALE, mRect.y + 526*GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText(mGuideStr3), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}

		// Uses the same type flags as the constructor. The last branch covers any item that is
		// neither club nor golf bag.
		if(ItemSkillLevelMgr.Instance.IsClubSkillLevel)
		{
			TextureMgr.Instance.DrawInfo( mIconClubSkill1, mRect.x + 26*GuiControl.SCALE, mRect.y + 428*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( mIconClubSkill2, mRect.x + 26*GuiControl.SCALE, mRect.y + 468*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( mIconClubSkill3, mRect.x + 26*GuiControl.SCALE, mRect.y + 507*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		} else if(ItemSkillLevelMgr.Instance.IsGolfBagSkillLevel) {
			TextureMgr.Instance.DrawInfo( mIconBagSkill1, mRect.x + 26*GuiControl.SCALE, mRect.y + 428*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( mIconBagSkill2, mRect.x + 26*GuiControl.SCALE, mRect.y + 468*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( mIconBagSkill3, mRect.x + 26*GuiControl.SCALE, mRect.y + 507*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		} else {
			TextureMgr.Instance.DrawInfo( mIconCoverSkill1, mRect.x + 26*GuiControl.SCALE, mRect.y + 428*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( mIconCoverSkill2, mRect.x + 26*GuiControl.SCALE, mRect.y + 468*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
			TextureMgr.Instance.DrawInfo( mIconCoverSkill3, mRect.x + 26*GuiControl.SCALE, mRect.y + 507*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP );
		}
    }
    /// <summary>
    /// Empty, so the progress state adds nothing beyond the shared header, bars and overlays.
    /// </summary>
    protected void DrawProgress()
    {
    }

    /// <summary>
    /// Draws the item header: star and skill-level text, item icon, shortened name, enchant rank,
    /// item grade and ability totals. It rereads the manager's Item on each call and stores rank,
    /// enchant info and option abilities in fields. It returns at once if the panel never received
    /// an item.
    /// </summary>
    protected void DrawItemInfo()
    {
		if (mInvenItemBase == null) {
			return;
		}
		// Rereading the manager's Item lets the header follow any item the manager holds after
		// construction.
		mInvenItemBase = ItemSkillLevelMgr.Instance.Item;
		
		if (ItemSkillLevelMgr.Instance.IsClubSkillLevel) {
			InvenClubItem item = mInvenItemBase as InvenClubItem;
			mItemRank = item.m_Inven.itemRank;
			mEnchantInfo = item.m_Inven.enchantInfo;
			nClubOptionAbility = item.GetClubOptionAbility();

			// Skill levels 1 to 3 pick the matching star texture. A level of 0 or below draws
			// neither star nor text, and a level above 3 draws the text without a star.
			int skillLevel = ItemSkillLevelMgr.Instance.GetSkillLevel(item.m_Inven);
			if(skillLevel == 1) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade1, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			} else if(skillLevel == 2) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade2, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			} else if(skillLevel == 3) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade3, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			}

			if(skillLevel > 0) {
				string skillText = LocalizedMgr.Instance.GetLocalText( ItemSkillLevelMgr.Instance.GetSkillLevelText(NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)item.m_Inven.itemRank, skillLevel), false);

				TextureMgr.Instance.DrawFont("font20", mRect.x + 320*GuiControl.SCALE, mRect.y+157*GuiControl.SCALE, skillText, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
			}
		} else if (ItemSkillLevelMgr.Instance.IsGolfBagSkillLevel) {
			InvenGolfBagItem item = mInvenItemBase as InvenGolfBagItem;
			mItemRank = item.m_Inven.itemRank;
			mEnchantInfo = item.m_Inven.enchantInfo;
			nClubOptionAbility = item.GetClubOptionAbility();

			int skillLevel = ItemSkillLevelMgr.Instance.GetSkillLevel(item.m_Inven);
			if(skillLevel == 1) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade1, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			} else if(skillLevel == 2) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade2, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			} else if(skillLevel == 3) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade3, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			}
			if(skillLevel > 0) {
				string skillText = LocalizedMgr.Instance.GetLocalText( ItemSkillLevelMgr.Instance.GetSkillLevelText(NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)item.m_Inven.itemRank, skillLevel), false);
				TextureMgr.Instance.DrawFont("font20", mRect.x + 320*GuiControl.SCALE, mRect.y+157*GuiControl.SCALE, skillText, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
			}
		} else {
			InvenCoverItem item = mInvenItemBase as InvenCoverItem;
			mItemRank = item.m_Inven.itemRank;
			mEnchantInfo = item.m_Inven.enchantInfo;
			nClubOptionAbility = item.GetClubOptionAbility();

			int skillLevel = ItemSkillLevelMgr.Instance.GetSkillLevel(item.m_Inven);
			if(skillLevel == 1) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade1, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			} else if(skillLevel == 2) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade2, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			} else if(skillLevel == 3) {
				TextureMgr.Instance.DrawInfo(mItemSkillGrade3, mRect.x + 225*GuiControl.SCALE, mRect.y+156*GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			}
			if(skillLevel > 0) {
				string skillText = LocalizedMgr.Instance.GetLocalText( ItemSkillLevelMgr.Instance.GetSkillLevelText(NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)item.m_Inven.itemRank, skillLevel), false);
				TextureMgr.Instance.DrawFont("font20", mRect.x + 320*GuiControl.SCALE, mRect.y+157*GuiControl.SCALE, skillText, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
			}
		}

        // abt[0] feeds wind, abt[2] slope, abt[1] fairway and abt[3] green. The pairing with
        // option abilities below follows these names, not the index order.
        int abt0 = mEnchantInfo.abt[0];
        int abt2 = mEnchantInfo.abt[2];
        int abt1 = mEnchantInfo.abt[1];
        int abt3 = mEnchantInfo.abt[3];
        int realRank = mEnchantInfo.enchantRank;
        int realMaxRank = mEnchantInfo.enchantRankMax;
        int cntLimit = mEnchantInfo.enchantTryCountMax - mEnchantInfo.enchantTryCount;

        float scale = TextureMgr.Instance.SCALE;
		// The icon texture is looked up by item id on every frame and centred at (137, 130) times
		// the scale.
		string textureName = gs.gsString.GetItemTextureName(mInvenItemBase.m_iItemID);
		TexInfo texInfo = TaiManager.Instance.GetInfo(textureName);
		TextureMgr.Instance.DrawInfo(texInfo, new Vector2(mRect.x + 137 * scale, mRect.y + 130 * scale), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        float offsetX = mRect.x + 225 * scale;
        float initOffsetY = mRect.y + 83 * scale;

		TextureMgr.Instance.DrawFont("font20", offsetX, initOffsetY - 4 * scale,
			sItemName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.5f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);

		// The enchant rank is drawn only when above zero, e.g. a rank of 3 becomes "+3".
		if( realRank > 0 )
		{
			string str = "+" + realRank.ToString ();
			TextureMgr.Instance.DrawFont("font28ItemGrade", mRect.x + 150*scale, mRect.y+95*scale, str, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENG);
		}
        
		// The grade badge sits 138 scaled units in from the panel's right edge, level with the
		// name.
		TextureMgr.Instance.DrawItemGrade(mRect.x + mRect.width - 138 * scale, initOffsetY - 5 * scale, (NetMessage.eITEM_RANK)mItemRank);
        
        initOffsetY += 42 * scale;

        // Each total adds the enchant base to the item's option ability at the
        // UI_ItemListCellTileClub index. For example, abt[0] of 5 plus a wind option of 3 draws
        // wind as 8. The same indices are used for bag and cover items.
        int totalwind = abt0 + nClubOptionAbility[(int)UI_ItemListCellTileClub.OPTION_WIND];
        int totalslope = abt2 + nClubOptionAbility[(int)UI_ItemListCellTileClub.OPTION_FARTY];
        int totalfairway = abt1 + nClubOptionAbility[(int)UI_ItemListCellTileClub.OPTION_FAIRWAY];
        int totalgreen = abt3 + nClubOptionAbility[(int)UI_ItemListCellTileClub.OPTION_GREEN];

        TextureMgr.Instance.DrawAbility(offsetX, initOffsetY, totalwind, totalslope, totalfairway, totalgreen, Color.black);

        initOffsetY += 46 * scale;
    }

    /// <summary>
    /// Handles the two button events created in Ready. "Run" checks three things in order. A
    /// material must be selected, or a message box appears. A legend-grade material opens a
    /// confirmation popup instead of a direct request. Otherwise the request is sent only while row
    /// 3's points are below that row's maximum for the item's type and rank, and a full row 3 shows
    /// a message box instead.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "OpenSubPopup")
        {
			// No reference to the popup is kept. The request below reads the chosen material from
			// the manager's mSelectedMaterialItemType and mSelectedMaterialInvenIndex.
			new UI_Enchant_ItemSkillSelectMaterialPopup ();
		}
		else if (args == "Run") {
			if(ItemSkillLevelMgr.Instance.IsSelectedMaterial() == false ) {
				new UI_MessageBoxOK(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1737"), ConstEHeader.EHTYPE.ENCHANT);
            }
            else if (ItemSkillLevelMgr.Instance.ContainLegendGrade())
            {
                // No request is sent here for legend-grade material; the popup receives the item
                // instead.
                new UI_ItemSKillLevelUpConfirmPopup(mInvenItemBase);
            }
			else if(ItemSkillLevelMgr.Instance.IsClubSkillLevel) {
				InvenClubItem item = mInvenItemBase as InvenClubItem;
				// The request carries the item type as an int, the item's inventory index, and the
				// selected material's type and inventory index.
				if(item.m_Inven.skill3Point < ItemSkillLevelMgr.Instance.GetMaxSkillValue(NetMessage.eITEM_TYPE.CLUB, (NetMessage.eITEM_RANK)item.m_Inven.itemRank, 3))
					CNetwork.Instance.GAME_REQ_ITEM_SKILL_UP((int)NetMessage.eITEM_TYPE.CLUB, item.m_Inven.inventoryIndex, ItemSkillLevelMgr.Instance.mSelectedMaterialItemType, ItemSkillLevelMgr.Instance.mSelectedMaterialInvenIndex);
				else
					new UI_MessageBoxOK(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1735"), ConstEHeader.EHTYPE.ENCHANT);
			} else if(ItemSkillLevelMgr.Instance.IsGolfBagSkillLevel) {
				InvenGolfBagItem item = mInvenItemBase as InvenGolfBagItem;
				if(item.m_Inven.skill3Point < ItemSkillLevelMgr.Instance.GetMaxSkillValue(NetMessage.eITEM_TYPE.GOLFBAG, (NetMessage.eITEM_RANK)item.m_Inven.itemRank, 3))
					CNetwork.Instance.GAME_REQ_ITEM_SKILL_UP((int)NetMessage.eITEM_TYPE.GOLFBAG, item.m_Inven.inventoryIndex, ItemSkillLevelMgr.Instance.mSelectedMaterialItemType, ItemSkillLevelMgr.Instance.mSelectedMaterialInvenIndex);
				else
					new UI_MessageBoxOK(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1735"), ConstEHeader.EHTYPE.ENCHANT);
			} else {
				InvenCoverItem item = mInvenItemBase as InvenCoverItem;
				
				if(item.m_Inven.skill3Point < ItemSkillLevelMgr.Instance.GetMaxSkillValue(NetMessage.eITEM_TYPE.COVER, (NetMessage.eITEM_RANK)item.m_Inven.itemRank, 3))
					CNetwork.Instance.GAME_REQ_ITEM_SKILL_UP((int)NetMessage.eITEM_TYPE.COVER, item.m_Inven.inventoryIndex, ItemSkillLevelMgr.Instance.mSelectedMaterialItemType, ItemSkillLevelMgr.Instance.mSelectedMaterialInvenIndex);
				else
					new UI_MessageBoxOK(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1735"), ConstEHeader.EHTYPE.ENCHANT);
			}
		}
    }
	/// <summary>
	/// Opens info messages for taps. It first checks for a tap on an active skill row, found by the
	/// tap's y as a fraction of panel height. In the ready state it also checks the material
	/// columns between y 213 and 273 scaled. Every tap returns true.
	/// </summary>
	public override bool onTap_1(Vector2 position)
	{
	        // Bounds are strict, so a tap exactly at 0.83 or 0.9 of the height opens nothing.
	        // Example: for a panel 600 high at y 0, a tap at y 470 (0.78) opens row 1's detail
	        // text.
	        if (mIsActive1 && position.y > mRect.y + mRect.height*0.76f && position.y < mRect.y + mRect.height*0.83f ) {
	            new UI_MyInfo_InfoMsg2(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 333, LocalizedMgr.Instance.GetLocalText(mDetailText1), 0);
	        }
	        else if (mIsActive2 && position.y > mRect.y + mRect.height*0.83f && position.y < mRect.y + mRect.height*0.9f ) {
	            new UI_MyInfo_InfoMsg2(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 333, LocalizedMgr.Instance.GetLocalText(mDetailText2), 0);
	        }
	        else if (mIsActive3 && position.y > mRect.y + mRect.height*0.9f && position.y < mRect.y + mRect.height*0.98f ) {
	            new UI_MyInfo_InfoMsg2(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 333, LocalizedMgr.Instance.GetLocalText(mDetailText3), 0);
	        }


		// The column ranges are 42-150, 150-260, 260-365, 365-472, 472-580 and 580-685 scaled,
		// with exclusive edges. They follow the six columns drawn in DrawMaterialInfo.
		if(ItemSkillLevelMgr.Instance.IsReadyState()) {
			if(position.y > mRect.y + 213*GuiControl.SCALE && position.y < mRect.y + 273*GuiControl.SCALE) {
				if(position.x > mRect.x + 42*GuiControl.SCALE && position.x < mRect.x + 150*GuiControl.SCALE )
				{
					new UI_MyInfo_InfoMsg2( GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 233, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1760"),  0);
				}
				else if(position.x > mRect.x + 150*GuiControl.SCALE && position.x < mRect.x + 260*GuiControl.SCALE )
				{
					new UI_MyInfo_InfoMsg2( GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 233, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1761"),  0);
				}
				else if(position.x > mRect.x + 260*GuiControl.SCALE && position.x < mRect.x + 365*GuiControl.SCALE )
				{
					new UI_MyInfo_InfoMsg2( GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 233, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1762"),  0);
				}
				else if(position.x > mRect.x + 365*GuiControl.SCALE && position.x < mRect.x + 472*GuiControl.SCALE )
				{
					new UI_MyInfo_InfoMsg2( GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 233, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1763"),  0);
				}
				else if(position.x > mRect.x + 472*GuiControl.SCALE && position.x < mRect.x + 580*GuiControl.SCALE )
				{
					new UI_MyInfo_InfoMsg2( GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 233, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1764"),  0);
				}
				else if(position.x > mRect.x + 580*GuiControl.SCALE && position.x < mRect.x + 685*GuiControl.SCALE )
				{
					new UI_MyInfo_InfoMsg2( GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0, 233, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1765"),  0);
				}
			}
		}

		return true;
	}

	/// <summary>
	/// A touch-up while a result is shown starts a new round through Ready. The overlay child
	/// forwards its own touch-ups here, so touching it does the same.
	/// </summary>
	public override bool onTouchUp_1(Vector2 position)
	{
		if(ItemSkillLevelMgr.Instance.IsResultState())
		{
			Ready();
		}

		return base.onTouchUp_1(position);
	}

    /// <summary>
    /// Clears the manager's panel reference after base cleanup, so the singleton no longer points
    /// at this destroyed panel.
    /// </summary>
    public override void onDestroy()
    {
        base.onDestroy();

        ItemSkillLevelMgr.Instance.mPanelControl = null;
    }

    /// <summary>
    /// Child spanning the parent's full width, moved down by ValueTester.GetValue(0, 200) and
    /// shortened by ValueTester.GetValue(1, 350). It overrides no drawing and exists to pass
    /// touch-ups to the panel.
    /// </summary>
    class UI_EnchantItemSkillResult : GuiControl
    {
        public UI_EnchantItemSkillResult(GuiControl parent)
        {
            OriginalInfo rect = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_TOP
                                                   , 0, ValueTester.GetValue(0, 200)
                                                   , parent.ControlRt.width / GuiControl.SCALE, parent.ControlRt.height / GuiControl.SCALE - ValueTester.GetValue(1, 350));

            Init(parent, rect);
        }

        public override bool onTouchUp_1(Vector2 position)
        {
            // Forwarding sends a touch-up that lands on this overlay to the panel, so the
            // result-state reset still runs.
            return Parent.onTouchUp_1(position);
        }
    }
}
