/*
 * Builds several enchant-screen widgets: a modal that lists combine-result items from
 * EnchantManager and shows details of the one the player picks, a combine button whose state and
 * price follow the material count, a material-enchant confirmation popup, a friend-mode tile, and
 * GrowTypeBase subclasses that hold one pending request each. Selection runs from a result slot's
 * ClickAction, which raises "Select", to the modal's RunEvent, which marks that slot and caches
 * its icon and name for Draw. The material-enchant popup reads the item's state once in its
 * constructor. On "OK" it either opens the GP purchase for the shortfall or sends the club, bag or
 * cover request, parking that request in EnchantLimiter.Instance.mBase when the country is
 * limited.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Full-screen modal whose lower panel shows a prompt until a result slot is chosen, then that
/// item's icon, name, grade and ability; the close button destroys it.
/// </summary>
public class UI_CombineResultItemView : GuiControl
{
	private TexInfo m_BG;
	private Gui2ImgBtn2 mCloseBtn;
	private UI_CombineResultItemScroll mCombineResultScroll;
	
	private TexInfo m_NoneCombineItem;
	private TexInfo m_CombineItem;
	private TexInfo m_SelectItemIcon;
	
	/// <summary>
	/// Null until the first Select event; Draw uses null to choose between the prompt and the item
	/// details, and RunEvent clears the previous slot's Clicked flag through it.
	/// </summary>
	private UI_CombineResultScrollItem m_SelectCombineBtn;
	
	/// <summary>
	/// Localized name of the selected item, filled in RunEvent from ItemManager's entry for its
	/// item id.
	/// </summary>
	private string m_strItemName = string.Empty;
	private string m_Title = string.Empty;
	private string m_SelectItem = string.Empty;
	
	public UI_CombineResultItemView(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		// Sized to the whole screen, so mRect.center is the screen centre that Draw lays
		// everything out around.
		OriginalInfo info = TextureMgr.AdjRect( new Rect( 0f, 0f, Screen.width, Screen.height ) );
		Init(parent, info );
		
		m_Title = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2141");
		m_SelectItem = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2078");	// 합성할 장비를 선택해주세요.
		
		m_BG = TaiManager.Instance.GetInfo( "ios_guild_ready_popup_1");
		m_NoneCombineItem = TaiManager.Instance.GetInfo("popup_info_01_bg");
		m_CombineItem = TaiManager.Instance.GetInfo("popup_info_02_bg");
		
		mCloseBtn = new Gui2ImgBtn2( this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", TextureMgr.AlignOPT.CENTER_MID, 0f, 200f, "OnClose", LocalizedMgr.Instance.GetLocalText("SOURCECODE_72") );
		// The scroll loads its list from EnchantManager in its own constructor, so it reflects the
		// manager's state at the moment this view is created.
		mCombineResultScroll = new UI_CombineResultItemScroll( this, TextureMgr.AlignOPT.CENTER_MID, 0f, -70f, 530f, 255f, 0f, 5, 0f );
		
	}
	
	public override void Draw(Material mat)
	{
		// Dims the whole screen at 70% opacity before the popup background, so the view reads as
		// modal.
		TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height), new Color(0, 0, 0, 0.7f));
		TextureMgr.Instance.DrawInfo( m_BG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
		
		// Children (close button and scroll) are drawn over the background but under the title and
		// detail panel drawn after them.
		base.Draw(mat);
		
		TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.center.y - 218f * SCALE, m_Title, Color.white, TextureMgr.AlignOPT.CENTER_MID );
		
		if (m_SelectCombineBtn == null)
		{
			TextureMgr.Instance.DrawInfo( m_NoneCombineItem, mRect.center.x, mRect.center.y + 115f * SCALE, TextureMgr.AlignOPT.CENTER_MID );
			TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.center.y + 118f * SCALE, m_SelectItem, new Color( 1f, 1f, 1f, 0.7f), TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f );
		}
		else 
		{
			TextureMgr.Instance.DrawInfo( m_CombineItem, mRect.center.x, mRect.center.y + 115f * SCALE, TextureMgr.AlignOPT.CENTER_MID );
			TextureMgr.Instance.DrawInfo(m_SelectItemIcon, mRect.center.x - 217f * SCALE, mRect.y + mRect.center.y + 113f * SCALE, new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			
			TextureMgr.Instance.DrawFont( "font30", mRect.x + mRect.width * 0.5f - 155f * SCALE, mRect.y + mRect.height * 0.5f + 87f * SCALE, m_strItemName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.82f );
			// Grade and ability come from the selected slot's CombineGroupItem; this branch runs
			// only when m_SelectCombineBtn is non-null.
			TextureMgr.Instance.DrawItemGrade(mRect.x + mRect.width * 0.5f + 160f * SCALE, mRect.y + mRect.height * 0.5f + 82f * SCALE, m_SelectCombineBtn.mItem.m_Rank);
			
			TextureMgr.Instance.DrawAbility(mRect.x + mRect.width * 0.5f - 162f * SCALE, mRect.y + mRect.height * 0.5f + 124f * SCALE, m_SelectCombineBtn.mItem.m_Ability, Color.black, -2, true, 1f, 1f);
		}
	}
	
	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);
		
		// Unmarks the previous slot so only one shows as clicked, then remembers the new one and
		// caches its icon and name so Draw does no lookups each frame.
		if( sender is UI_CombineResultScrollItem && args.CompareTo("Select") == 0 )
		{
			UI_CombineResultScrollItem item = sender as UI_CombineResultScrollItem;
			if (m_SelectCombineBtn != null)
				m_SelectCombineBtn.Clicked = false;

			item.Clicked = true;
			m_SelectCombineBtn = item;
			m_SelectItemIcon = m_SelectCombineBtn.mItemTex;
			
			// The result is dereferenced directly, so every result item id must exist in
			// ItemManager.
			ItemBase equipData = ItemManager.Instance.GetItem(m_SelectCombineBtn.mItem.m_ItemId);
			m_strItemName = LocalizedMgr.Instance.GetLocalText(equipData.m_strName);
		}
		
		if (sender == mCloseBtn && args.CompareTo("OnClose") == 0)
		{
			Destroy();
		}
		
	}
}

public class UI_CombineResultItemScroll : GuiScrollY_Multi
{
	List<CombineGroupItem> mResultItems = new List<CombineGroupItem>();
	
	public UI_CombineResultScrollItem m_SelectItem;
	
	public UI_CombineResultItemScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize, int line, float gap) :
	base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, line, gap)
	{
		Refresh();
	}
	
	/// <summary>
	/// Rebuilds from scratch: existing slot controls are destroyed, the list is replaced with the
	/// manager's current result list, and one slot is added per entry in list order.
	/// </summary>
	public override void Refresh()
	{
		DestroyAll();
		mResultItems.Clear();
		
		mResultItems = EnchantManager.Instance.GetCombineResultItems();
		
		CreateChild();
	}
	
	void CreateChild()
	{
		CreateItem();
	}
	
	void CreateItem()
	{
		for (int i = 0; i < mResultItems.Count; ++i)
		{
			AddChild(new UI_CombineResultScrollItem(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, mResultItems[i]));
		}
	}
	
	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);
	}
}

/// <summary>
/// One selectable slot showing a combine result's icon and grade; it carries the CombineGroupItem
/// that the modal reads when the slot is selected.
/// </summary>
public class UI_CombineResultScrollItem : Gui2ImgScrollBtn
{
	public CombineGroupItem mItem;
	public TexInfo mItemTex;
	
	public UI_CombineResultScrollItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, CombineGroupItem item)
	:
	base(parent, "ios_chance_result_slot_02", "ios_chance_result_slot_01", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EHTYPE_BUY_NONE, 0)
	{
		// Adds 15 unscaled units to the height set by the base control, enlarging the slot's area.
		mRect.height += 15f;
		mItem = item;

		// The icon is resolved once here from the item id, so Draw only renders the cached
		// TexInfo.
		string texName = gs.gsString.GetItemTextureName(mItem.m_ItemId);
		mItemTex = TaiManager.Instance.GetInfo( texName );
	}
	
	public override void Draw( Material mat )
	{
		base.Draw( mat );
		TextureMgr.Instance.DrawInfo(mItemTex, new Vector2(mRect.center.x, mRect.center.y + -2 * SCALE), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawItemGrade(mRect.x + 9f * SCALE, mRect.y + 85f * SCALE, mItem.m_Rank);
	}
	
	
	public override void ClickAction ()
	{
		base.ClickAction ();	
		// A slot already marked Clicked raises nothing, so tapping the current selection again
		// does not rerun the modal's selection; UI_CombineResultItemView sets Clicked when it
		// accepts a selection.
		if (Clicked == true)
			return;
		
		RunEvent(this, "Select");
	}
}

/// <summary>
/// 아이템 합성 버튼
/// </summary>
public class UI_CombineOnBtn : Gui2ImgBtn
{
	TexInfo m_MoneyType;
	int m_Price;
	
	string m_Title = string.Empty;
	Color mFontColor = Color.white;

	public UI_CombineOnBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	: base(parent, "ios_enchant_start_btn", "ios_enchant_start_btn_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EHTYPE_BUY_NONE)
	{
		mDisableImageName = TaiManager.Instance.GetInfo( "ios_enchant_start_btn_non" );
		m_Title = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2115");	// 합성
	}

	/// <summary>
	/// Enabled only once the material count reaches the left border's MAX_MATERIAL_COUNT; then the
	/// combine price and currency are fetched, and CUtil picks the price colour from that price and
	/// currency. When disabled, m_Price and m_MoneyType keep their last values but Draw does not
	/// show them.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();
		
		if (EnchantManager.Instance.MaterialItems.Count
			>= UI_EnchantLeftBoarder.m_CurrentGui.MAX_MATERIAL_COUNT)
		{
			Enable = true;

			// Zero-initialised because a ref argument must be assigned first; GetCombinePrice
			// fills it together with m_Price.
			NetMessage.eMONEY_TYPE money = 0;
			EnchantManager.Instance.GetCombinePrice(ref m_Price, ref money);
			
			m_MoneyType = CUtil.GetMoneyTex(money);
			mFontColor = CUtil.Instance.GetCheckPriceColor(m_Price, money);
		}
		else
		{
			Enable = false;
		}
	}
	
	public override void Draw(Material mat)
	{
		base.Draw(mat);
		if( Enable == true )
		{
			// The format adds group separators: 12345 prints "12,345", and 0 prints "0" because of
			// the trailing 0 placeholder; the returned rect puts the currency icon 21 scaled units
			// left of the text.
			Rect r = TextureMgr.Instance.DrawFont( "font20", mRect.center.x, mRect.y + 83f * SCALE, string.Format("{0:##,##0}", m_Price), mFontColor, TextureMgr.AlignOPT.CENTER_MID, 0,1.2f);
			TextureMgr.Instance.DrawInfo( m_MoneyType, new Vector2( r.x -21f * SCALE, r.center.y), new Vector2( 1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			
			TextureMgr.Instance.DrawFont( "font30", mRect.center.x, mRect.y + 37f * SCALE, m_Title, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0,0.8f);
		}
		else
		{
			// Disabled look: the title alone at 80% alpha, with no price.
			TextureMgr.Instance.DrawFont( "font30", mRect.center.x, mRect.y + 37f * SCALE, m_Title, new Color(1f, 1f, 1f, 0.8f), TextureMgr.AlignOPT.CENTER_MID, 0,0.8f);
		}
	}
	
	public override void ClickAction ()
	{
		base.ClickAction ();
		
		RunEvent(this, "OnCombine");
	}
}





//<!-- 재료 인첸트 -->
public class UI_MaterialEnchant : GuiControl
{
	TexInfo mBGImg;
	TexInfo mItemIcon;
	TexInfo mBg2;
	TexInfo mArrowImg;
	
	string mItemName;
	int mItemGrade;
	string mRemainCount;
	string mEnchantGrade;
	string mMixSuccessRate;
	int mEnchantRank;
	int mCost;
	
	/// <summary>
	/// Set at the end of the constructor and reset to null in onDestroy.
	/// </summary>
	public static UI_MaterialEnchant Instance;
	
	//sendPacketInfo
	NetMessage.eITEM_TYPE mItemType;
	short mInvenIndex;
	/// <summary>
	/// Inventory slot and remaining try count sent with the material enchant request when OK is
	/// pressed.
	/// </summary>
	byte mTryRank;
	
	InvenEquipmentItem m_MaterialItem;
	
	ComposeRate mRate;
	
	NetMessage.eMONEY_TYPE m_MoneyType;
	
	#region 생성자.
	/// <summary>
	/// The mix panel's material enchant (its warning popup's "enchant" choice): the mix's material
	/// item, paid with stars or GP as that popup chose.
	/// </summary>
	public UI_MaterialEnchant(GuiControl parent, bool useStar)
		: this(parent, Singleton<MixItemMgr>.Instance.MaterialItem as InvenEquipmentItem, useStar ? NetMessage.eMONEY_TYPE.eMONEY_GOLD_STAR : NetMessage.eMONEY_TYPE.eMONEY_GOLD)
	{
	}

	/// <summary>
	/// Reads every display value from the material item once, sends a fee query for its remaining
	/// tries, and builds the run button with the computed try price; nothing refreshes these values
	/// later.
	/// </summary>
	public UI_MaterialEnchant(GuiControl parent, InvenEquipmentItem m_MaterialItem, NetMessage.eMONEY_TYPE moneytype )
	{
		m_MaterialItem = m_MaterialItem;
		m_MoneyType = moneytype;
		
		//ios_img_popup_02
		mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_02");

		//ios_img_popup_itembg
		mBg2 = TaiManager.Instance.GetInfo("ios_img_popup_itembg");
		
		// Centred in the parent and sized to the background texture, so Draw's fixed offsets line
		// up with that image.
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, mBGImg.Width, mBGImg.Height);	
		Init(parent, info );	
		
		new UI_MixWarningPopupCloseBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, -30, -9);
		

		// Default cost; MakeBtn below replaces it with the computed try price.
		mCost = 10000;

		//mItemIcon
		string texName = gs.gsString.GetItemTextureName(m_MaterialItem.m_Item.m_iID);
		mItemIcon = TaiManager.Instance.GetInfo(texName);
		
		//mItemName
		mItemName = LocalizedMgr.Instance.GetLocalText(m_MaterialItem.m_Item.m_strName);
		// Shortened to fit 200 scaled units at font20 scale 1.2, the same font and scale Draw uses
		// for the name.
		mItemName = CUtil.Instance.StringReduece("font20", mItemName, 200 * SCALE, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.2f);
		
		//mItemGrade
		mItemGrade = m_MaterialItem.m_EquipInven.itemRank;
		
		// The rate depends on the main item's type, the material's rank and enchant rank, and the
		// chosen currency, so star and GP popups can show different rates.
		mRate = EnchantManager.Instance.GetComposeRate(EnchantManager.Instance.MainItem.m_ItemType, (NetMessage.eITEM_RANK)m_MaterialItem.m_EquipInven.itemRank, m_MoneyType, m_MaterialItem.m_EquipInven.enchantInfo.enchantRank);
		
		//mTryRank
		mTryRank = (byte)(m_MaterialItem.m_EquipInven.enchantInfo.enchantTryCountMax - m_MaterialItem.m_EquipInven.enchantInfo.enchantTryCount);
		
		//mEnchantGrade
		mEnchantGrade = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1292"), m_MaterialItem.m_EquipInven.enchantInfo.enchantRank, (m_MaterialItem.m_EquipInven.enchantInfo.enchantRank + mTryRank));
		
		//mMixSuccessRate
		mMixSuccessRate = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1293"), (int)(mRate.mRate * 100));
		
		// Kept so Draw can show the "+N" badge only for ranks above zero.
		mEnchantRank = m_MaterialItem.m_EquipInven.enchantInfo.enchantRank;
		
		
		//sendPacketInfo
		mInvenIndex = m_MaterialItem.m_shInvenIndex;
		mItemType = m_MaterialItem.m_ItemType;
		Singleton<CNetwork>.Instance.GAME_REQ_FEE_ENCHANT_RANK_MATERIAL(NetMessage.eITEM_TYPE.ITEM_TYPE_FEE, m_MaterialItem.m_EquipInven.inventoryIndex, (byte)mTryRank);
		
		mInvenIndex = m_MaterialItem.m_shInvenIndex;
		mRemainCount = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_452"), mTryRank);
		
		
		// Price of the remaining tries, computed from the same rank, enchant rank and tries-left
		// values used for the labels.
		int price = EnchantManager.Instance.GetEnchantTryPrice((NetMessage.eITEM_RANK)m_MaterialItem.m_EquipInven.itemRank, m_MaterialItem.m_EquipInven.enchantInfo.enchantRank, m_MaterialItem.m_EquipInven.enchantInfo.enchantTryCountMax - m_MaterialItem.m_EquipInven.enchantInfo.enchantTryCount);

		MakeBtn(price);
		
		Instance = this;
	}
	#endregion
	
	#region MakeBtn.
	/// <summary>
	/// Stores the cost that RunEvent compares with the player's GP and adds a run button raising
	/// "OK"; each call adds another button.
	/// </summary>
	public void MakeBtn(int cost)
	{
		mCost = cost;
		
		new UI_MaterialEnchant_RunBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", cost,
			"OK", TextureMgr.AlignOPT.CENTER_BOT, 0, 53 ,mItemType, 1.0f);
	}
	#endregion
	
	#region draw.
	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBGImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP); // ios_img_popup_02.png
		
		TextureMgr.Instance.DrawInfo(mBg2, mRect.center.x, mRect.y + 50f * SCALE, TextureMgr.AlignOPT.CENTER_TOP ); //ios_img_popup_itembg
		
		//mItemName
		TextureMgr.Instance.DrawFont("font20", mRect.x + 304 * SCALE, mRect.y + 62 * SCALE, mItemName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.2f);
		
		TextureMgr.Instance.DrawInfo(mItemIcon, mRect.x + 197 * SCALE, mRect.y + 62 * SCALE, TextureMgr.AlignOPT.LEFT_TOP ); //item
		
		TextureMgr.Instance.DrawItemGrade(mRect.x + 306 * SCALE, mRect.y + 109 * SCALE, (NetMessage.eITEM_RANK)mItemGrade, new Vector2(0.8f, 0.8f)); //item grade
		
		TextureMgr.Instance.DrawFont("font20", mRect.x + 305 * SCALE, mRect.y + 144 * SCALE,  mRemainCount, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.85f);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 197 * SCALE, mEnchantGrade, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 224 * SCALE, mMixSuccessRate, Color.white, TextureMgr.AlignOPT.CENTER_TOP);
		
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 266 * SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1294"), new Color32(145, 145, 145, 255), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f );
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 296 * SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1295"), new Color32(145, 145, 145, 255), TextureMgr.AlignOPT.CENTER_TOP, 0,1.0f);
		
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 224 * SCALE, mMixSuccessRate, Color.white, TextureMgr.AlignOPT.CENTER_TOP);


		if( mEnchantRank > 0 )
			TextureMgr.Instance.DrawFont( "font20OutLine", mRect.x + 262f * SCALE, mRect.y + 77f * SCALE, "+" + mEnchantRank, Color.white, TextureMgr.AlignOPT.LEFT_TOP );
		
		// Children are drawn last, above the background and labels.
		base.Draw( mat );
	}
	#endregion
	
	#region RunEvent.
	/// <summary>
	/// OK destroys the popup first. Then, for fee (club), bag or cover items, it either opens the
	/// GP shop for the shortfall or sends the matching enchant request. In limited countries the
	/// request is stored as a GrowType object in EnchantLimiter and a limit check is sent instead.
	/// Other item types only close the popup.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "OK")
		{	
			Destroy();
			
			if( mItemType == NetMessage.eITEM_TYPE.ITEM_TYPE_FEE )
			{
				// The check is strict, so GP equal to the cost proceeds; cost 12000 with 9000 GP
				// opens the GP purchase for 3000.
				if( mCost > Singleton< RoomManager >.Instance.MyPlayer.m_MyInfo.gpMoney )
				{
					Singleton< InAppManager >.Instance.InAppOpen( InAppData.eCategory.CATEGORY_GP, mCost - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney , true); 	
				}
				else
				{
					if (EnchantLimiter.Instance.IsLimitedCountry())
					{
						// SendPacket on this object sends the same club request as the else
						// branch, using the same slot and tries.
						EnchantLimiter.Instance.mBase = new GrowTypeEnchantMaterial_Club(mInvenIndex, mTryRank);
						Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)EnchantLimiter.enchantRequestType.NONE);	// 장비 강화 제한체크요청
					}
					else
					{
						// The index is narrowed to sbyte, so the slot index must fit in -128..127.
						Singleton<CNetwork>.Instance.GAME_REQ_CLUB_ENCHANT_RANK_MATERIAL((sbyte)mInvenIndex, (byte)mTryRank);
					}
				}
			}
			else if( mItemType == NetMessage.eITEM_TYPE.ITEM_TYPE_BAG )
			{
				if( mCost > Singleton< RoomManager >.Instance.MyPlayer.m_MyInfo.gpMoney )
				{
					Singleton< InAppManager >.Instance.InAppOpen( InAppData.eCategory.CATEGORY_GP, mCost - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney , true); 	
				}
				else
				{
					if (EnchantLimiter.Instance.IsLimitedCountry())
					{
						EnchantLimiter.Instance.mBase = new GrowTypeEnchantMaterial_Bag(mInvenIndex, mTryRank);
						Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)EnchantLimiter.enchantRequestType.NONE);	// 장비 강화 제한체크요청
					}
					else
					{
						Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_ENCHANT_RANK_MATERIAL((sbyte)mInvenIndex, (byte)mTryRank);
					}
				}
			}
			else if( mItemType == NetMessage.eITEM_TYPE.ITEM_TYPE_COVER )
			{
				if( mCost > Singleton< RoomManager >.Instance.MyPlayer.m_MyInfo.gpMoney  )
				{
					Singleton< InAppManager >.Instance.InAppOpen( InAppData.eCategory.CATEGORY_GP, mCost - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney , true); 	
				}
				else
				{
					if (EnchantLimiter.Instance.IsLimitedCountry())
					{
						EnchantLimiter.Instance.mBase = new GrowTypeEnchantMaterial_Cover(mInvenIndex, mTryRank);
						Singleton<CNetwork>.Instance.GAME_REQ_ITEM_GROW_LIMIT_CHECK((int)EnchantLimiter.enchantRequestType.NONE);	// 장비 강화 제한체크요청
					}
					else
					{
						Singleton<CNetwork>.Instance.GAME_REQ_CORVER_ENCHANT_RANK_MATERIAL((sbyte)mInvenIndex, (byte)mTryRank);
					}
				}
			}
		}
		else if( args == "Cancel" )
		{
			// Cancel closes this popup and reopens the compose warning popup on the compose
			// border's current tab.
			Destroy();
			UI_ComposeBorder b = UI_EnchantLeftBoarder.GetBorder<UI_ComposeBorder>();

			new UI_ComposeWarningPopup(GuiManager.Instance.Canvas, b.CurrentTap);
		}
	}
	#endregion
	
	#region 입력
	/// <summary>
	/// Every screen position counts as inside this control.
	/// </summary>
	public override bool IsContains (Vector2 pos)
	{
		return true;
	}
	#endregion
	
	public override void onDestroy ()
	{
		base.onDestroy ();
		
		Instance = null;
	}
}



/// <summary>
/// Friend-invite mode tile that shows the current friend count. When the mode's conditions pass, it
/// opens a network-status popup if that mode is flagged there; otherwise it requests the play count
/// and opens the invite window.
/// </summary>
public class UI_MainGameModeBtnBase_Friend : UI_MainGameModeBtnBase
{
	public UI_MainGameModeBtnBase_Friend(GuiControl parent, float marginx, float marginy)
	: base(parent, "gamemode_s_friend_off", "gamemode_s_friend_on", "gamemode_text_friend", TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDSINVITE)
	{
		m_strConpetitionTitle = LocalizedMgr.Instance.GetLocalText("SOURCECODE_569");
	}
	
	public override void Draw(Material mat)
	{
		base.Draw (mat);
	}

	public override void DrawText()
	{
		base.DrawText ();

		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawFont( "font20", mRect.x + (91f * scale), mRect.y + (123f * scale), string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1533"), Singleton<FriendManager>.Instance.GetMyFriends.Count), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
	}
	
	public override void ClickAction()
	{
		base.ClickAction();
		
		// base.ClickAction runs first, then ModeConditionOK gates the rest.
		if (ModeConditionOK == false)
			return;
		
		if( NetworkStatusManager.Instance.IsUsingNetworkStatus( GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDSINVITE ) )
		{
			new UI_NetworkStatusPopup( GuiManager.Instance.Canvas, GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDSINVITE );
		}
		else
		{
			CNetwork.Instance.GAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT();
			new UI_FriendsInviteWindow();
		}
	}
}



/// <summary>
/// Pending material enchant request; each subclass's SendPacket sends its own club, bag or cover
/// packet from the stored slot and tries.
/// </summary>
public class GrowTypeEnchantMaterial : GrowTypeBase
{
	public short mInvenIndex;
	public byte mTryRank;
	
	public GrowTypeEnchantMaterial( short invenIndex, byte tryRank)
	{
		mName = LocalizedMgr.Instance.GetLocalText("SOURCECODE_83", true);						//장비 재료 강화
		mInvenIndex = invenIndex;
		mTryRank = tryRank;
	}
}

public class GrowTypeEnchantMaterial_Club : GrowTypeEnchantMaterial
{
	public GrowTypeEnchantMaterial_Club( short invenIndex, byte tryRank)
	:
	base(invenIndex, tryRank)
	{
	}
	
	public override void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_CLUB_ENCHANT_RANK_MATERIAL((sbyte)mInvenIndex, (byte)mTryRank);
	}
}

public class GrowTypeEnchantMaterial_Bag : GrowTypeEnchantMaterial
{
	public GrowTypeEnchantMaterial_Bag( short invenIndex, byte tryRank)
	:
	base(invenIndex, tryRank)
	{
	}
	
	public override void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_ENCHANT_RANK_MATERIAL((sbyte)mInvenIndex, (byte)mTryRank);
	}
}

public class GrowTypeEnchantMaterial_Cover : GrowTypeEnchantMaterial
{
	public GrowTypeEnchantMaterial_Cover( short invenIndex, byte tryRank)
	:
	base(invenIndex, tryRank)
	{
	}
	
	public override void SendPacket()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_CORVER_ENCHANT_RANK_MATERIAL((sbyte)mInvenIndex, (byte)mTryRank);
	}
}


/// <summary>
/// Pending skill upgrade whose SendPacket hands off to EnchantManager.SendItemSkill.
/// </summary>
public class GrowTypeSkillUp : GrowTypeBase
{
	public string mStr;
	
	public GrowTypeSkillUp (string str)
	{
		mStr = str;
		mName = LocalizedMgr.Instance.GetLocalText("SOURCECODE_1534", true);						//스킬 업그레이드
	}
	
	
	public override void SendPacket ()
	{
		EnchantManager.Instance.SendItemSkill();
	}
	
}
