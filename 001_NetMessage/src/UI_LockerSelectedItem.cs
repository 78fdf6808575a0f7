/*
 * Shows a detail panel for the locker item that GolfShopActionMgr currently has selected, and adds
 * a close button and a list button for use-type items. The panel constructor reads a club,
 * upper-wear or cover item once and caches its textures, texts, enchant progress, three refinement
 * slots and transcend stars. Draw renders only these cached values next to the action buttons.
 * CreateChildControl builds the buttons and needs mGaugeValue and m_bLock to be set first. ResetUI
 * destroys the buttons and rebuilds them from the same cached state. UI_LockerUseBtn2 reads its
 * count in Update and draws it along with an equipped marker.
 */
using UnityEngine;
using NetMessage;

public class UI_LockerSelectedItem : UI_RightBorder2
{
	private GuiControl mSlot;
	private UI_LockerSelectedItemClose mClosebtn;
	protected InvenItemBase mItemBase;
	
	protected UI_LockerSellBtn mSellBtn;
	protected UI_LockerEquipBtn mEquipBtn;
	protected UI_LockerSynthetisierenBtn mComposeBtn;
	protected UI_LockerItemSkillLevelBtn mItemSkillBtn;
	protected UI_LockerCombineBtn mCombineBtn;
	protected UI_LockerEnchantBtn mEnchantBtn;
	protected UI_LockerOverflowBtn mOverflowBtn;
	protected UI_LockerSelectedProtectBtn mProtectBtn;

	//제련등급에 사용.
	private TexInfo[] mCombineInfoBg = new TexInfo[3];
	/// <summary>
	/// Three refinement slots. The constructor loops over mGradeIcons.Length, but Draw loops a
	/// fixed 3, so these arrays must stay the same size.
	/// </summary>
	private TexInfo[] mGradeIcons = new TexInfo[3];
	private string[] mGradeTxt = new string[3];
	private Color[] mGradeTxtColor = new Color[3];
	/// <summary>
	/// One star image per transcend stat. An entry stays null when GetStatInfo finds no info for
	/// that stat grade.
	/// </summary>
	private TexInfo[] mStar = new TexInfo[5];

	private TexInfo mSellBG;

	private TexInfo mTypeIcon;

	private string mName;

	private TexInfo mItemTexInfo;

	private TexInfo mTexLockOff;
	private TexInfo mTexLockOn;
	/// <summary>
	/// Set when the inventory itemLock is nonzero. It is passed to the protect button when that
	/// button is created.
	/// </summary>
	private bool m_bLock;

	private byte mRank;
	/// <summary>
	/// Four abilities copied from GetAbility. Draw passes them to ALLDrawAbility in this order.
	/// </summary>
	private int[] m_nAbility = new int[4];

	//인챈트 게이지
	private TexInfo mCombineTitleBg;
	private TexInfo mEnchantGaugeBg;
	private TexInfo mEnchantGauge;
	private TexInfo mEnchantGaugeIcon;
	/// <summary>
	/// Horizontal scale of the gauge fill, computed as exp / max * 40. When it reaches
	/// GaugeValueMax, the panel shows the overflow button and the max-level text instead of the
	/// enchant button and the percent.
	/// </summary>
	private float mGaugeValue;
	private string mItemLevelMaxTxt;
	private int mItemLevel;
	private int mItemCurExp;
	private int mItemCurExpMax;
	private string mGaugePercentTxt;

	protected NetMessage.TRANSCENDINFO mTranscendInfo;

	/// <summary>
	/// Scale of a full gauge. The constructor computes mGaugeValue with a literal 40, so both
	/// values must change together.
	/// </summary>
	static float GaugeValueMax = 40f;

	/// <summary>
	/// Needs GolfShopActionMgr.Instance.Item and SelectLockerItemBtn to be set beforehand. The
	/// three type branches differ in the cast type, the category icon, the ITEM_TYPE sent to the
	/// enchant table and where the item id comes from. Any other type leaves every cached field at
	/// its default.
	/// </summary>
	public UI_LockerSelectedItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
            : base(parent, alignOpt, marginx, marginy, loopCount)
	{
		mInfo1 = TaiManager.Instance.GetInfo("ios_inven_detail_bg");
		mSellBG = TaiManager.Instance.GetInfo("ios_img_inven_sell_bg");
		
		mClosebtn = new UI_LockerSelectedItemClose(this, TextureMgr.AlignOPT.RIGHT_TOP, 10.0f, 10.0f);


		// Declared outside the branches because the "/max" level text is built after them.
		int nEnchantLevelMax = 0;

		if (GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == gs.ITEM_TYPE.CLUB)
		{
			// An 'as' cast: if Item is not an InvenClubItem, the member reads below throw.
			InvenClubItem invenClubItem = GolfShopActionMgr.Instance.Item as InvenClubItem;		
			
			ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(GolfShopActionMgr.Instance.Item.m_iItemID);

			mName = itemBase.m_strName;

			mTypeIcon = TaiManager.Instance.GetInfo("ios_enchant_select_02_btn");
			
			string strName = gs.gsString.GetItemTextureName(GolfShopActionMgr.Instance.Item.m_iItemID);
			mItemTexInfo = TaiManager.Instance.GetInfo(strName);

			if (invenClubItem.m_Inven.itemLock == 0) m_bLock = false;
			else m_bLock = true;

			mRank = invenClubItem.m_Inven.itemRank;

			mTranscendInfo = invenClubItem.m_Inven.transcendInfo;

			nEnchantLevelMax = invenClubItem.m_Inven.enchantInfo.enchantLevelMax;
			mItemLevel = invenClubItem.m_Inven.enchantInfo.enchantLevel;
			mItemCurExp = invenClubItem.m_Inven.enchantInfo.enchantExp;

			// Below max level, the exp needed comes from the enchant table for this type, grade
			// and level. At max level both values are forced to 1, so the gauge reads as full. For
			// example, level 10 of max 10 gives 1/1, which is 100% and a gauge of 40, and that
			// selects the overflow button.
			if (mItemLevel < nEnchantLevelMax)
			{
				EnchantBaseInfo enchantInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(gs.ITEM_TYPE.CLUB,invenClubItem.m_Item.m_eItemGrade, mItemLevel);
				mItemCurExpMax = enchantInfo.NeedEnchantEXP;
			}
			else
			{
				mItemCurExpMax = 1;
				mItemCurExp = 1;
			}

			// GetAbility is called once per index, and only its first four values are kept.
			for (int i = 0; i < 4; i++)
				m_nAbility[i] = invenClubItem.GetAbility()[i];

			//제런정보 초기화.
			for (int i = 0; i < mGradeIcons.Length; i++)
            {
				// option[i] is read for all three slots, locked ones included, so option needs at
				// least three entries.
				ComposeOptionList composeOption = Singleton<EnchantManager>.Instance.GetComposeOption(invenClubItem.m_ItemType, invenClubItem.m_EquipInven.option[i].currentIndex);


				// Slot i is locked when i >= optionSlotCount. For example, optionSlotCount 1
				// leaves slot 0 open and locks slots 1 and 2.
				bool bLock = (i > invenClubItem.m_EquipInven.optionSlotCount-1) ? true : false;

				if (bLock == false)
				{
					// An open slot with no matching compose option gets the blank icon and a
					// localized placeholder text.
					if (composeOption == null)
					{
						mGradeIcons[i] = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_blank");
						mGradeTxt[i] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2575");
					}
					else
					{
						mGradeIcons[i] = EnchantManager.GetGradeTexRound((EnchantManager.eComposeOptionGrade)composeOption.mOptionGrade);
						mGradeTxt[i] = Singleton<LocalizedMgr>.Instance.GetLocalText(composeOption.mTitleKey);
					}
					mCombineInfoBg[i] = TaiManager.Instance.GetInfo("ios_enchant_g_text_bg_01");

					mGradeTxtColor[i] = gs.gsColor.Orange;
				}
				else
				{
					mGradeIcons[i] = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_lock");
					mCombineInfoBg[i] = TaiManager.Instance.GetInfo("ios_enchant_g_text_bg_02");
					
					// A locked slot asks for its opening level using the 1-based slot number and
					// the item rank. That level is formatted into a localized text shown in grey.
					int nOpenLevel = (int)Singleton<EnchantManager>.Instance.GetComposeSlotInfo(i + 1, invenClubItem.m_ItemType, (NetMessage.eITEM_RANK)mRank);
					mGradeTxt[i] = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2511"), nOpenLevel);
					mGradeTxtColor[i] = new Color(0.8117647f, 0.8117647f, 0.8117647f);
				}
			}

			// Looks up a star image for each of the five transcend stat grades. Draw shows only
			// the first transcendGrade of them.
			for (int i = 0; i < 5; i++)
			{
				OverflowStatInfo statInfo = Singleton<EnchantManager>.Instance.GetStatInfo(invenClubItem.m_ItemType, invenClubItem.m_Item.m_eItemGrade, (eOVERFLOW_STAT_GRADE)invenClubItem.m_Trancsend.m_bytTranscendStat[i]);
				if (statInfo != null)
				{
					mStar[i] = TaiManager.Instance.GetInfo(statInfo.m_strStarImage);
				}
			}
		}
		else if (GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == gs.ITEM_TYPE.WEAR_UPPER)
		{
			// Both casts must succeed. The item id comes from the selected button's mInvenItem,
			// not from Item as in the club branch.
			InvenGolfBagItem invenGolfBagItem = GolfShopActionMgr.Instance.Item as InvenGolfBagItem;
			UI_LockerGolfBagBtn2 golfcloth = GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerGolfBagBtn2;

			ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(golfcloth.mInvenItem.m_iItemID);
			mName = itemBase.m_strName;

			mTypeIcon = TaiManager.Instance.GetInfo("ios_enchant_select_03_btn");
			
			string strName = gs.gsString.GetItemTextureName(golfcloth.mInvenItem.m_iItemID);
			mItemTexInfo = TaiManager.Instance.GetInfo(strName);

			if (invenGolfBagItem.m_Inven.itemLock == 0) m_bLock = false;
			else m_bLock = true;

			mRank = invenGolfBagItem.m_Inven.itemRank;

			mTranscendInfo = invenGolfBagItem.m_Inven.transcendInfo;

			nEnchantLevelMax = invenGolfBagItem.m_Inven.enchantInfo.enchantLevelMax;
			mItemLevel = invenGolfBagItem.m_Inven.enchantInfo.enchantLevel;
			mItemCurExp = invenGolfBagItem.m_Inven.enchantInfo.enchantExp;

			// Same progress rule as the club branch, but the enchant table is queried with
			// WEAR_UPPER.
			if (mItemLevel < nEnchantLevelMax)
			{
				EnchantBaseInfo enchantInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(gs.ITEM_TYPE.WEAR_UPPER,invenGolfBagItem.m_Item.m_eItemGrade, mItemLevel);
				mItemCurExpMax = enchantInfo.NeedEnchantEXP;
			}
			else
			{
				mItemCurExpMax = 1;
				mItemCurExp = 1;
			}

			for (int i = 0; i < 4; i++)
				m_nAbility[i] = invenGolfBagItem.GetAbility()[i];

			//제런정보 초기화.
			for (int i = 0; i < mGradeIcons.Length; i++)
			{
				ComposeOptionList composeOption = Singleton<EnchantManager>.Instance.GetComposeOption(invenGolfBagItem.m_ItemType, invenGolfBagItem.m_EquipInven.option[i].currentIndex);

				bool bLock = (i > invenGolfBagItem.m_EquipInven.optionSlotCount-1) ? true : false;
				
				if (bLock == false)
				{
					if (composeOption == null)
					{
						mGradeIcons[i] = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_blank");
						mGradeTxt[i] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2575");
					}
					else
					{
						mGradeIcons[i] = EnchantManager.GetGradeTexRound((EnchantManager.eComposeOptionGrade)composeOption.mOptionGrade);
						mGradeTxt[i] = Singleton<LocalizedMgr>.Instance.GetLocalText(composeOption.mTitleKey);
					}
					mCombineInfoBg[i] = TaiManager.Instance.GetInfo("ios_enchant_g_text_bg_01");

					mGradeTxtColor[i] = gs.gsColor.Orange;
				}
				else
				{
					mGradeIcons[i] = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_lock");
					mCombineInfoBg[i] = TaiManager.Instance.GetInfo("ios_enchant_g_text_bg_02");
					
					int nOpenLevel = (int)Singleton<EnchantManager>.Instance.GetComposeSlotInfo(i + 1, invenGolfBagItem.m_ItemType, (NetMessage.eITEM_RANK)mRank);
					mGradeTxt[i] = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2511"), nOpenLevel);
					mGradeTxtColor[i] = new Color(0.8117647f, 0.8117647f, 0.8117647f);
				}
			}

			for (int i = 0; i < 5; i++)
			{
				OverflowStatInfo statInfo = Singleton<EnchantManager>.Instance.GetStatInfo(invenGolfBagItem.m_ItemType, invenGolfBagItem.m_Item.m_eItemGrade, (eOVERFLOW_STAT_GRADE)invenGolfBagItem.m_Trancsend.m_bytTranscendStat[i]);
				if (statInfo != null)
				{
					mStar[i] = TaiManager.Instance.GetInfo(statInfo.m_strStarImage);
				}
			}
		}
		else if (GolfShopActionMgr.Instance.SelectLockerItemBtn.mItemType == gs.ITEM_TYPE.COVER)
		{
			// Cover branch: it casts to InvenCoverItem and UI_LockerCoverBtn2, and the item id
			// again comes from the button.
			InvenCoverItem invenCoverItem = GolfShopActionMgr.Instance.Item as InvenCoverItem;
			UI_LockerCoverBtn2 cover = GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerCoverBtn2;

			ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(cover.mInvenItem.m_iItemID);
			mName = itemBase.m_strName;

			mTypeIcon = TaiManager.Instance.GetInfo("ios_enchant_select_04_btn");
			
			string strName = gs.gsString.GetItemTextureName(cover.mInvenItem.m_iItemID);
			mItemTexInfo = TaiManager.Instance.GetInfo(strName);

			if (invenCoverItem.m_Inven.itemLock == 0) m_bLock = false;
			else m_bLock = true;

			mRank = invenCoverItem.m_Inven.itemRank;

			mTranscendInfo = invenCoverItem.m_Inven.transcendInfo;

			nEnchantLevelMax = invenCoverItem.m_Inven.enchantInfo.enchantLevelMax;
			mItemLevel = invenCoverItem.m_Inven.enchantInfo.enchantLevel;
			mItemCurExp = invenCoverItem.m_Inven.enchantInfo.enchantExp;


			if (mItemLevel < nEnchantLevelMax)
			{
				EnchantBaseInfo enchantInfo = Singleton<EnchantManager>.Instance.GetBaseItemInfo(gs.ITEM_TYPE.COVER,invenCoverItem.m_Item.m_eItemGrade, mItemLevel);
				mItemCurExpMax = enchantInfo.NeedEnchantEXP;
			}
			else
			{
				mItemCurExpMax = 1;
				mItemCurExp = 1;
			}

			for (int i = 0; i < 4; i++)
				m_nAbility[i] = invenCoverItem.GetAbility()[i];


			//제런정보 초기화.
			for (int i = 0; i < mGradeIcons.Length; i++)
			{
				ComposeOptionList composeOption = Singleton<EnchantManager>.Instance.GetComposeOption(invenCoverItem.m_ItemType, invenCoverItem.m_EquipInven.option[i].currentIndex);

				bool bLock = (i > invenCoverItem.m_EquipInven.optionSlotCount-1) ? true : false;
				
				if (bLock == false)
				{
					if (composeOption == null)
					{
						mGradeIcons[i] = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_blank");
						mGradeTxt[i] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2575");
					}
					else
					{
						mGradeIcons[i] = EnchantManager.GetGradeTexRound((EnchantManager.eComposeOptionGrade)composeOption.mOptionGrade);
						mGradeTxt[i] = Singleton<LocalizedMgr>.Instance.GetLocalText(composeOption.mTitleKey);
					}
					mCombineInfoBg[i] = TaiManager.Instance.GetInfo("ios_enchant_g_text_bg_01");

					mGradeTxtColor[i] = gs.gsColor.Orange;
				}
				else
				{
					mGradeIcons[i] = TaiManager.Instance.GetInfo("ios_enchant_r_item_g_lock");
					mCombineInfoBg[i] = TaiManager.Instance.GetInfo("ios_enchant_g_text_bg_02");
					
					int nOpenLevel = (int)Singleton<EnchantManager>.Instance.GetComposeSlotInfo(i + 1, invenCoverItem.m_ItemType, (NetMessage.eITEM_RANK)mRank);
					mGradeTxt[i] = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2511"), nOpenLevel);
					mGradeTxtColor[i] = new Color(0.8117647f, 0.8117647f, 0.8117647f);
				}
			}
			for (int i = 0; i < 5; i++)
			{
				OverflowStatInfo statInfo = Singleton<EnchantManager>.Instance.GetStatInfo(invenCoverItem.m_ItemType, invenCoverItem.m_Item.m_eItemGrade, (eOVERFLOW_STAT_GRADE)invenCoverItem.m_Trancsend.m_bytTranscendStat[i]);
				if (statInfo != null)
				{
					mStar[i] = TaiManager.Instance.GetInfo(statInfo.m_strStarImage);
				}
			}
		}
		
		// These textures are shared by all item types, so they load after the branches.
		mTexLockOff = TaiManager.Instance.GetInfo("ios_item_protect_off");
		mTexLockOn = TaiManager.Instance.GetInfo("ios_item_protect_on");


		mEnchantGaugeBg = TaiManager.Instance.GetInfo("ios_enchant_gauge_back");
		mEnchantGauge = TaiManager.Instance.GetInfo("ios_enchant_gauge_01");
		mEnchantGaugeIcon = TaiManager.Instance.GetInfo("ios_enchant_gauge_icon");

		mCombineTitleBg = TaiManager.Instance.GetInfo("ios_enchant_g_text_head");

		// For example, 30 exp of 120 gives 25%, "25%" as text and a gauge of 10 out of 40.
		float nPercent = (float)mItemCurExp / (float)mItemCurExpMax * 100.0f;
		mItemLevelMaxTxt = string.Format("/{0}", nEnchantLevelMax.ToString());
		// The int cast truncates, so 99.6 becomes "99%" and only a full gauge shows 100.
		mGaugePercentTxt = string.Format("{0}{1}", ((int)nPercent).ToString(), "%");
		mGaugeValue = (float)mItemCurExp / (float)mItemCurExpMax * 40.0f;

		// Comes last because the choice between enchant and overflow, and the protect state,
		// depend on the values computed above.
		CreateChildControl();
	}

	/// <summary>
	/// Rebuilds only the buttons. It does not read the item again, so the cached name, gauge and
	/// slots keep their constructor values.
	/// </summary>
	public void ResetUI()
    {
		DelChild();

		if (mSellBtn != null)
		{
			mSellBtn.Destroy();
		}
		if (mEquipBtn != null)
		{
			mEquipBtn.Destroy();
		}
		if (mComposeBtn != null)
		{
			mComposeBtn.Destroy();
		}
		if (mEnchantBtn != null)
		{
			mEnchantBtn.Destroy();
		}
		if (mItemSkillBtn != null)
		{
			mItemSkillBtn.Destroy();
		}
		if (mCombineBtn != null)
		{
			mCombineBtn.Destroy();
		}
		if (mOverflowBtn != null)
		{
			mOverflowBtn.Destroy();
		}
		if (mProtectBtn != null)
		{
			mProtectBtn.Destroy();
		}

		// Nulling the references keeps Draw from calling DrawBtn on destroyed buttons. This
		// matters because CreateChildControl creates only one of mEnchantBtn and mOverflowBtn.
		mSellBtn = null;
		mEquipBtn = null;
		mComposeBtn = null;
		mEnchantBtn = null;
		mItemSkillBtn = null;
		mCombineBtn = null;
		mOverflowBtn = null;
		mProtectBtn = null;

		CreateChildControl();
	}
	
	 /// <summary>
	 /// Sell and equip sit at the bottom. Enchant or overflow share the spot at 27,250, with
	 /// compose, combine and protect stacked at fixed offsets.
	 /// </summary>
	 protected void CreateChildControl()
	{
		Color tc = new Color(0.0f, 0.0f, 0.0f, 1f);
		mSellBtn = new UI_LockerSellBtn(this, "ios_guild_data_btn_02", "ios_guild_data_btn_02_on",
			    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_62"), "font30", tc, TextureMgr.AlignOPT.LEFT_BOT,
			    300f, 16f, 208f, ConstEHeader.EHTYPE.EH_INVEN_BOTTOM, TextureMgr.Instance.SCALE * 1f, 2f);

		mEquipBtn = new UI_LockerEquipBtn(this, "ios_guild_data_btn_01", "ios_guild_data_btn_01_on",
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_58"), "font30", tc, TextureMgr.AlignOPT.LEFT_BOT,
            50f, 16f, 208f, ConstEHeader.EHTYPE.EH_INVEN_BOTTOM, TextureMgr.Instance.SCALE * 1f, 2f);

		// Exactly one of these two buttons exists, chosen by whether the gauge is below full.
		if(mGaugeValue < GaugeValueMax)
			mEnchantBtn = new UI_LockerEnchantBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 27f, 250f, 0.87f);
		else
			mOverflowBtn = new UI_LockerOverflowBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 27f, 250f, 0.87f);

		mComposeBtn = new UI_LockerSynthetisierenBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 27f, 310f, 0.87f);
		mCombineBtn = new UI_LockerCombineBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 25f, 370f, 0.87f);
		

		mProtectBtn = new UI_LockerSelectedProtectBtn(this, m_bLock, TextureMgr.AlignOPT.LEFT_TOP, 32f, 92f, 0.87f);
	}
	/// <summary>
	/// The base panel is drawn first, then the buttons, then the item details. Every offset is
	/// multiplied by SCALE and measured from the panel origin plus one scaled unit.
	/// </summary>
	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if (mSellBtn != null) mSellBtn.DrawBtn(mat);
		if (mEquipBtn != null) mEquipBtn.DrawBtn(mat);
		if (mComposeBtn != null) mComposeBtn.DrawBtn(mat);
		if (mEnchantBtn != null) mEnchantBtn.DrawBtn(mat);
		if (mCombineBtn != null) mCombineBtn.DrawBtn(mat);
		if (mOverflowBtn != null) mOverflowBtn.DrawBtn(mat);
		if (mProtectBtn != null) mProtectBtn.DrawBtn(mat);

		float scale = TextureMgr.Instance.SCALE*1f;

		float x = mRect.x + (1 * scale);
		float y = mRect.y + (1 * scale);

		//0카테고리 아이콘, 이름
		TextureMgr.Instance.DrawInfo(mTypeIcon, new Vector2(x + 42f * scale, y + 16f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		// mName is passed through GetLocalText, so the stored item name is used as a localization
		// key.
		TextureMgr.Instance.DrawFont("font30", x + 132f * scale, y + 40f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText(mName), Color.white,
			TextureMgr.AlignOPT.LEFT_TOP, 0, 0.95f, 0.95f, true, -1);
		//1.아이템 이미지
		if (mItemTexInfo != null)
			TextureMgr.Instance.DrawInfo(mItemTexInfo, new Vector2(x + 60f * scale, y + 98f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		//아이템 등급 칸
		TextureMgr.Instance.DrawItemGrade(x + 60.0f * scale, y + 197.0f * scale, (NetMessage.eITEM_RANK)mRank);

		//별
		if (mTranscendInfo != null)
		{
			// Draws transcendGrade stars at 0.4 scale, each 15 scaled units right of the previous
			// one. transcendGrade must not exceed the five entries of mStar.
			for (int i = 0; i < mTranscendInfo.transcendGrade; i++)
			{
				TextureMgr.Instance.DrawInfo(mStar[i], new Vector2(x + (206 + i * 15) * scale, y + 103f * scale), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			}
		}

		//인챈트 게이지
		TextureMgr.Instance.DrawInfo(mEnchantGaugeIcon, new Vector2(x + 206 * scale, y + 126 * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		//3. 게이지.
		TextureMgr.Instance.DrawInfo(mEnchantGaugeBg, new Vector2(x + 206 * scale, y + 156 * scale), new Vector2(GaugeValueMax, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		// The background is drawn at the full scale of 40 and the fill over it at mGaugeValue. For
		// example, 25% gives a fill of 10.
		TextureMgr.Instance.DrawInfo(mEnchantGauge, new Vector2(x + 206 * scale, y + 156 * scale), new Vector2(mGaugeValue, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

		//4. 레벨
		TextureMgr.Instance.DrawFont("font30", x + 264 * scale, y + 130 * scale, mItemLevel.ToString(), new Color(204 / 255f, 229 / 255f, 103 / 255f), TextureMgr.AlignOPT.RIGHT_TOP, 0, 0.8f, 0.8f, true);
		// The level is right-aligned at 264 and the "/max" text is left-aligned at 266, so
		// together they read like "7/10".
		TextureMgr.Instance.DrawFont("font20", x + 266 * scale, y + 133 * scale, mItemLevelMaxTxt, new Color(204 / 255f, 229 / 255f, 103 / 255f), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, 0.83f, true);
		
		// Below full the panel shows the percent. At full it shows a localized text at a different
		// position.
		if(mGaugeValue < GaugeValueMax)
			TextureMgr.Instance.DrawFont("font20", x + 452 * scale, y + 154 * scale, mGaugePercentTxt, new Color(204 / 255f, 229 / 255f, 103 / 255f), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.7f, 0.7f, true);
		else
			TextureMgr.Instance.DrawFont("font20", x + 414 * scale, y + 138 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2454"), new Color(204 / 255f, 229 / 255f, 103 / 255f), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.7f, 0.7f, true);

		//5.능력치
		TextureMgr.Instance.ALLDrawAbility(x + 204 * scale, y + 172 * scale, m_nAbility[0], m_nAbility[1], m_nAbility[2], m_nAbility[3], Color.black, 0f, true, 0.72f, 0.72f);

		//제련정보
		//__타이틀 배경
		TextureMgr.Instance.DrawInfo(mCombineTitleBg, new Vector2(x + 194 * scale, y + 232 * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", x + 236 * scale, y + 233 * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2496"), Color.black, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, 0.83f, true);

		// The three slot rows are 50 scaled units apart, starting at 268.
		for (int i = 0; i < 3; i++)
		{
			//___등급 박스
			TextureMgr.Instance.DrawInfo(mCombineInfoBg[i], new Vector2(x + 194 * scale, y + (268 + (50 * i)) * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			//____등급
			TextureMgr.Instance.DrawInfo(mGradeIcons[i], new Vector2(x + 204 * scale, y + (270 + (50 * i)) * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			//____등급명칭
			TextureMgr.Instance.DrawFont("font20", x + 250 * scale, y + (280 + (50 * i)) * scale, mGradeTxt[i], mGradeTxtColor[i], TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, 0.83f, true);
		}
	}

	public override void onDestroy()
	{
		base.onDestroy();
		
	}
	/// <summary>
	/// After the base close animation hook runs, the panel destroys itself.
	/// </summary>
	protected override void ActionCloseAni()
	{
		base.ActionCloseAni();
		Destroy();
		
	}
}

public class UI_LockerSelectedItemClose : Gui2ImgBtn
{
	public UI_LockerSelectedItemClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_popup_close_02", "ios_btn_popup_close_02_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_INVEN_BOTTOM)
	{
		// An 80 by 80 rectangle placed in the parent's rectangle using the given alignment and
		// margins.
		OriginalInfo rect = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 80, 80);
		Init(parent, rect);
	}

	public override void ClickAction()
	{
		// Does not close the panel directly. It sends "NotMoveLeft" to the EH_INVEN handler.
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_INVEN, "NotMoveLeft");

	}
}

public class UI_LockerUseBtn2 : UI_LockerItemListBtn2
{
	/// <summary>
	/// Refreshed from the inventory in Update and drawn as "xN".
	/// </summary>
	public int mItemCount;
	public UI_LockerUseBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, InvenItemBase invenItem, int nSortIndex)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_INVEN_BOTTOM, invenItem, nSortIndex)
	{
		// Marks the button as a USE item and turns off ability drawing, which these items do not
		// show.
		mItemType = gs.ITEM_TYPE.USE;
		SetItemTexture(mInvenItem);
		SetBGTexture();
		mDrawAbillity = false;
		
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		if (mInvenItem == null)
			return;

		DrawItemInfo();
	}

	protected override void UpdateInvenItem()
	{
		// Looks the item up again by its stored inventory index, so the button follows whatever is
		// now in that slot. A null result makes Draw return early.
		mInvenItem = Singleton<InvenManager>.Instance.GetUseItem(mInvenItem.m_shInvenIndex);
	}
	protected virtual void DrawItemInfo()
	{
		InvenUseItem invenUseItem = mInvenItem as InvenUseItem;
		float scale = TextureMgr.Instance.SCALE;

		// The equipped state is queried from InvenManager on every draw, not cached.
		mIsEquipItem = Singleton<InvenManager>.Instance.IsEquipUse(mInvenItem.m_shInvenIndex);
		
		// The rank is updated only when the base item is known. Otherwise the previous value
		// stays.
		if(invenUseItem.m_ItemBase != null)
			mItemRank = (byte)invenUseItem.m_ItemBase.m_eItemGrade;

		
		// The count is hidden only when it is exactly 1. For example, 3 draws "x3", and 0 is also
		// drawn.
		if (mItemCount != 1) DrawItemCount(mItemCount);

		// 장착 이미지
		if (mIsEquipItem)
			DrawEquipImg();
	}

	private void DrawItemCount(int nCount)
	{	
		// Cyan outlined text, centred 94 scaled units from the left edge and 14 scaled units above
		// the bottom.
		TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 94f * TextureMgr.Instance.SCALE, mRect.y + mRect.height - 14f * TextureMgr.Instance.SCALE,
            "x" + nCount.ToString(), new Color(0f / 255f, 255f / 255f, 255f / 255f, 1), TextureMgr.AlignOPT.CENTER_MID, 2, 1f, true);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		// When the item is not an InvenUseItem, mItemCount keeps its last value.
		InvenUseItem useItem = mInvenItem as InvenUseItem;

		if (useItem != null)
		{
			mItemCount = useItem.m_Inven.itemCount;
		}
	}
}
