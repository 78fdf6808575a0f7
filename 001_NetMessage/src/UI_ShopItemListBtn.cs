/*
 * A shop list button that draws one sellable entry and hands clicks to the shared
 * GolfShopActionMgr. The entry is either a regular goods item or an in-app purchase package. The
 * constructor used decides the mode: one sets mGoodsBase, the other sets mInAppData with an
 * optional representative item or plus item. Icons, names, prices and background textures are
 * resolved when the button is built, so Draw only reads fields and branches on the mode.
 * ClickAction writes the selection and ownership flag into the manager. Refresh recomputes
 * ownership and copies it back when this button holds the manager's current selection.
 */
using System;
using UnityEngine;

using gs;

public class UI_ShopItemListBtn : Gui2ImgScrollBtn {

	/// <summary>
	/// Icon drawn at the left edge. It comes from the goods item or the in-app representative, and
	/// stays null when neither yields one.
	/// </summary>
	private TexInfo mItemTexInfo;
	/// <summary>
	/// Currency mark drawn next to prices. The in-app constructor always uses the cash mark; the
	/// goods constructor chooses it by price type.
	/// </summary>
	private TexInfo mMoneyTexInfo;

	/// <summary>
	/// A non-null value with a non-null m_Item selects the goods layout in Draw and the goods
	/// branch in ClickAction.
	/// </summary>
	public GoodsBase mGoodsBase;
	public InAppData mInAppData;

	/// <summary>
	/// When false, Draw skips the whole price block for goods that are not owned.
	/// </summary>
	public bool mShowMoney = true;
	//3D, 캐디 아이템 생성시 능력치 표시 변수
	protected bool mDrawAbillity = true;

	/// <summary>
	/// Set by CheckHaveItem or CheckHaveInAppItem. When true, Draw shows a status label instead of
	/// the price, and ClickAction and Refresh copy it to the manager.
	/// </summary>
	public bool mHaveItem;

	// 일반 Goods아이템의 특정인 데이터
	private TexInfo _texShopEvent;
	/// <summary>
	/// Assigned by CheckEventItem for sale entries alongside the sale band badge.
	/// </summary>
	private TexInfo _texSaleRatio;
	/// <summary>
	/// A non-null value makes Draw show the limited-purchase panel with the remaining count and
	/// time.
	/// </summary>
	private TexInfo _texLimited;

	/// <summary>
	/// ClickAction returns at once while this is false. It also gates the black text colours Draw
	/// uses while the button is pressed.
	/// </summary>
	public bool mClickEnable = true;

	// Goods 아이템의 Bonus 데이터
	private TexInfo mBonusTex;
	/// <summary>
	/// DrawBonusMark picks one of these five icons by the plus type found in goods plus-item slot
	/// 2.
	/// </summary>
	private TexInfo mBonus_GP;
	private TexInfo mBonus_SP;
	private TexInfo mBonus_Exp;
	private TexInfo mBonus_Chip;
	private TexInfo mBonus_Drink;

	// InApp 아이템 구매 테스트류
	public bool mShopBuyTry = true;

	// 세일할인라인
	private TexInfo mSaleLine = TaiManager.Instance.GetInfo("NoticeItem_buy_complete_btn_01_line");


	// 등급에 따른 배경 이미지
	protected TexInfo mItemRank1;
	/// <summary>
	/// GetImgName maps mItemRank 0 to 5 onto these six backgrounds; the first one reuses the
	/// button's own normal image.
	/// </summary>
	protected TexInfo mItemRank2;
	protected TexInfo mItemRank3;
	protected TexInfo mItemRank4;
	protected TexInfo mItemRank5;
	protected TexInfo mItemRank6;
	/// <summary>
	/// Goods items store their grade here. In-app entries store 128, which matches no case in
	/// GetImgName and so keeps the default image.
	/// </summary>
	protected byte mItemRank;

	/// <summary>
	/// When true, ClickAction also opens the item description window, independent of mShopBuyTry.
	/// </summary>
	public bool mDescOpen = false;

	// 기간제 상품 패키지 리스트에서 세일 퍼센트 출력 때문에
	public bool mSpecialShopPackageExpansionItem = false;

	/// <summary>
	/// Representative item passed to the in-app constructor; it takes precedence over mPlusItem
	/// when choosing the icon and name.
	/// </summary>
	private ItemBase mItemBase;
	/// <summary>
	/// Read by Draw to scale trophy icons and show item counts, and by ClickAction to open item
	/// descriptions.
	/// </summary>
	private PlusItem mPlusItem;

	/// <summary>
	/// True when built by the in-app constructor, false when built by the goods constructor.
	/// </summary>
	public bool mInApp;
	/// <summary>
	/// When true, the in-app layout in Draw leaves out the price text. Each constructor sets it
	/// last, so an early return keeps the default false.
	/// </summary>
	public bool mIsPackageList;

	/// <summary>
	/// Localized name of the representative item, drawn as the title in the normal in-app layout.
	/// </summary>
	public string mInAppItemName = string.Empty;
	/// <summary>
	/// Localized package-expansion name, drawn instead of mInAppItemName when
	/// mSpecialShopPackageExpansionItem is set.
	/// </summary>
	public string mSpecialShopInAppItemName = string.Empty;

	/// <summary>
	/// Display price string filled by SetInAppPrice from InAppManager.
	/// </summary>
	public string mInAppPrice = string.Empty;
	public string mInAppPrePrice = string.Empty; // 원래 가격

	/// <summary>
	/// Goods constructor. A null goodsBase returns before any texture is loaded, which leaves Draw
	/// with nothing to paint.
	/// </summary>
	public UI_ShopItemListBtn( GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, GoodsBase goodsBase ) :
	base( parent, imgName, downImage, alignOpt, marginx, marginy, eType, 0 )
	{
		mGoodsBase = goodsBase;

		// Marks goods mode even on the early return below.
		mInApp = false;

		if( mGoodsBase == null )
			return;


		if( mGoodsBase.m_Item != null )
		{
			// Icon and grade come only from m_Item. If m_Item is null, both stay unset and Draw
			// treats the button like an in-app one.
			string tmpTexName = gsString.GetItemTextureName( mGoodsBase.m_Item );
			mItemTexInfo = TaiManager.Instance.GetInfo( tmpTexName );

			// The grade is cast to byte so GetImgName can switch on it to pick the rank
			// background.
			mItemRank = ( byte )mGoodsBase.m_Item.m_eItemGrade;
		}

		// 패널팅에서 패널을 자신의 것으로 하면 월드여행 등에서 들어오는 경우 이곳으로 오기 때문에 true로 바꿔준다.
		// 기간제도 마찬가지
		if( GolfShopActionMgr.Instance.Goods == goodsBase ) {
			// The manager already holds this exact goods instance, for example when the shop is
			// reopened, so the button starts in the clicked (down image) state and accepts clicks.
			Clicked = true;
			mClickEnable = true;
		}

		// Goods priced in SP_MONEY get the cash mark; every other price type gets the gp mark.
		bool gp = (mGoodsBase.m_ePriceType == PRICE_TYPE.SP_MONEY ? true : false);
		if ( gp ) {
			mMoneyTexInfo = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		} else {
			mMoneyTexInfo = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		}

		// Bonus icons are loaded for every goods button; DrawBonusMark decides later whether any
		// of them is shown.
		mBonusTex = TaiManager.Instance.GetInfo("ios_img_shop_bonusmark");
		mBonus_GP = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		mBonus_SP = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		mBonus_Exp = TaiManager.Instance.GetInfo("ios_img_main_exp");
		mBonus_Chip = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
		mBonus_Drink = TaiManager.Instance.GetInfo("ios_img_main_drink");


		// 리소스 재사용하고 있음 주의
		mItemRank1 = mImageName;
		// Ranks 1 to 5 use the numbered shoplist backgrounds; rank 0 reuses mImageName.
		mItemRank2 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal2");
		mItemRank3 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal3");
		mItemRank4 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal4");
		mItemRank5 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal5");
		mItemRank6 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal6");

		// Both checks read mGoodsBase, which is non-null here. They set ownership and the event
		// badges before the first Draw.
		CheckHaveItem();
		CheckEventItem();

		mIsPackageList = false;
	}

	/// <summary>
	/// In-app constructor. It leaves mGoodsBase null so that Draw, ClickAction and Refresh all take
	/// their in-app branches.
	/// </summary>
	public UI_ShopItemListBtn( GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, ItemBase aItemBase, InAppData aInAppData, PlusItem aPlusItem = null ) :
	base( parent, imgName, downImage, alignOpt, marginx, marginy, eType, 0 )
	{
		mGoodsBase = null;

		mInAppData = aInAppData;
		mItemBase = aItemBase;
		mPlusItem = aPlusItem;


		mInApp = true;

		// With no in-app data nothing is loaded, and mIsPackageList keeps its default false.
		if( mInAppData == null )
			return;


		if( mInAppData != null ) {

			string itemTexName = null;

			// InApp 인 경우 InAppData에서 가장 비싼 하위 아이템의 이미지와 이름으로 대표 할수 있도록 해줌.

			// 가격(국가별 가격표에서 선택해온다. 한국이면 원화로..)
			SetInAppPrice();

			// 기간제 추가아이템 이름을 상단에 보여줌.
			string keyName = string.Empty;
			// Upgrade packages take their title key from the linked expansion data, and all others
			// from the limited expansion data. The returned object's m_strNameKey is read
			// directly.
			if( Singleton<PackageExpansionManager>.Instance.IsUpgradePackage( mInAppData._nShopId ) ) {
				keyName = Singleton<PackageExpansionManager>.Instance.GetLinkPackageExpansionData( mInAppData._nShopId ).m_strNameKey;
			} else {
				keyName = Singleton<PackageExpansionManager>.Instance.GetLimitedPackageExpansionData( mInAppData._nShopId ).m_strNameKey;
			}

			mSpecialShopInAppItemName = Singleton<LocalizedMgr>.Instance.GetLocalText( keyName , false);

			// 제일 비싼(첫번째) 아이템
			if( aItemBase != null ) {
				// A supplied item wins over any plus item for both the icon and the name.
				itemTexName = gsString.GetItemTextureName( aItemBase );
				mInAppItemName = Singleton<LocalizedMgr>.Instance.GetLocalText( aItemBase.m_strName, false );

			} else if( aPlusItem != null ) {
				// Currency plus types take their icon from CUtil and insert the plus count into a
				// localized format string. For example, a count of 100 fills {0} with 100.
				if( aPlusItem._plusType == NetMessage.ePLUS_TYPE.MONEY_STAR ) {
					itemTexName = CUtil.Instance.GetPlusItemIconName( aPlusItem._plusType );
					mInAppItemName = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Limit_Name_Money_Star", false ), aPlusItem._nPlusCount );
				} else if( aPlusItem._plusType == NetMessage.ePLUS_TYPE.MONEY_GP ) {
					itemTexName = CUtil.Instance.GetPlusItemIconName( aPlusItem._plusType );
					mInAppItemName = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Limit_Name_Money_Gp", false ), aPlusItem._nPlusCount );
				} else if( aPlusItem._plusType == NetMessage.ePLUS_TYPE.MONEY_HEART ) {
					itemTexName = CUtil.Instance.GetPlusItemIconName( aPlusItem._plusType );
					mInAppItemName = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Limit_Name_Money_Heart", false ), aPlusItem._nPlusCount );
				} else if( aPlusItem._plusType == NetMessage.ePLUS_TYPE.MONEY_MILEAGE ) {
					itemTexName = CUtil.Instance.GetPlusItemIconName( aPlusItem._plusType );
					mInAppItemName = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Limit_Name_Money_Mileage", false ), aPlusItem._nPlusCount );
				} else if( aPlusItem._plusType == NetMessage.ePLUS_TYPE.MONEY_EXP ) {
					itemTexName = CUtil.Instance.GetPlusItemIconName( aPlusItem._plusType );
					mInAppItemName = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "Limit_Name_Money_EXP", false ), aPlusItem._nPlusCount );
				} else if( aPlusItem._plusType == NetMessage.ePLUS_TYPE.Goods ) {
					// Goods and item plus types look up the entry by _nPlusValue. When the lookup
					// fails, the icon name and title become empty strings.
					GoodsBase goodsBase = Singleton<GoodsManager>.Instance.GetGoods( aPlusItem._nPlusValue );
					if( goodsBase != null ) {
						itemTexName = gsString.GetItemTextureName( goodsBase.m_Item );
						mInAppItemName = Singleton<LocalizedMgr>.Instance.GetLocalText( goodsBase.m_Item.m_strName, false );
					}
					else {
						itemTexName = string.Empty;
						mInAppItemName = string.Empty;
					}
				} else if( aPlusItem._plusType == NetMessage.ePLUS_TYPE.Trophy ) {
					// Trophy images come from the trophy data; Draw later draws them at 0.4 scale.
					TrophyXmlData trophyData = Singleton<TrophyMgr>.Instance.GetData( aPlusItem._nPlusValue );
					if( trophyData != null ) {
						itemTexName = trophyData.imgName;
						mInAppItemName = Singleton<LocalizedMgr>.Instance.GetLocalText( trophyData.trophyName, false );
					}
					else {
						itemTexName = string.Empty;
						mInAppItemName = string.Empty;
					}
				} else if( aPlusItem._plusType == NetMessage.ePLUS_TYPE.Item ) {
					ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem( aPlusItem._nPlusValue );
					if( itemBase != null ) {
						itemTexName = gsString.GetItemTextureName( itemBase );
						mInAppItemName = Singleton<LocalizedMgr>.Instance.GetLocalText( itemBase.m_strName, false );
					}
					else {
						itemTexName = string.Empty;
						mInAppItemName = string.Empty;
					}
				}
			}

			// itemTexName is still null here when neither an item nor a plus item was supplied.
			mItemTexInfo = TaiManager.Instance.GetInfo( itemTexName );

			// 128 lies outside the 0 to 5 cases in GetImgName, so in-app entries use the default
			// background.
			mItemRank = (byte)128;
		}

		mMoneyTexInfo = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		mBonusTex = TaiManager.Instance.GetInfo("ios_img_shop_bonusmark");
		mBonus_GP = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		mBonus_SP = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		mBonus_Exp = TaiManager.Instance.GetInfo("ios_img_main_exp");
		mBonus_Chip = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
		mBonus_Drink = TaiManager.Instance.GetInfo("ios_img_main_drink");

		// 리소스 재사용하고 있음 주의
		mItemRank1 = mImageName;
		mItemRank2 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal2");
		mItemRank3 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal3");
		mItemRank4 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal4");
		mItemRank5 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal5");
		mItemRank6 = TaiManager.Instance.GetInfo("ios_btn_shoplist_normal6");

		// In-app ownership is judged from the fashion items inside the package.
		CheckHaveInAppItem();

		mIsPackageList = true;
	}

	/// <summary>
	/// Replaces both price strings with the values InAppManager returns for the current mInAppData.
	/// It is public, so the displayed price can be refreshed after construction.
	/// </summary>
	public void SetInAppPrice() {
		string retPrice;
		string retPrePrice;
		Singleton<InAppManager>.Instance.GetPrice( mInAppData, out retPrice, out retPrePrice );
		mInAppPrice = retPrice;
		mInAppPrePrice = retPrePrice;
	}

	protected void TestCode()
	{
	}

	/// <summary>
	/// Chooses the top-left badge. A new item takes priority; otherwise a sale band is shown for
	/// sale items or for VIP-priced goods when the user is a VIP member. The limited-purchase
	/// background is checked independently.
	/// </summary>
	protected void CheckEventItem()
	{
		if( mGoodsBase == null )
			return;

		if( mGoodsBase.m_bNewItem == true ) {
			_texShopEvent = TaiManager.Instance.GetInfo( "ios_img_shop_event_new" );
		} else if( mGoodsBase.m_bSaleItem == true || ( mGoodsBase.m_nVipPriceID != 0 && Singleton<VIPManager>.Instance.IsVipMember() ) ) {
			_texSaleRatio = TaiManager.Instance.GetInfo( "ios_img_salemark" );
			if( mGoodsBase.m_nVipPriceID != 0 && Singleton<VIPManager>.Instance.IsVipMember() ) {
				// When VIP pricing applies, the VIP ratio decides the band even if the item also
				// has its own sale ratio.
				_texShopEvent = TextureMgr.Instance.GetTexSaleBand( Singleton<VIPManager>.Instance.GetVipSaleRatio( mGoodsBase ) );
			}
			else {
				_texShopEvent = TextureMgr.Instance.GetTexSaleBand( mGoodsBase.m_iSaleRatio );
			}
		} else {
			_texShopEvent = null;
		}
		// This only ever sets _texLimited; nothing here clears it once it is set.
		if( mGoodsBase.m_bBuyLimited == true ) {
			_texLimited = TaiManager.Instance.GetInfo( "ios_img_shop_limitedbg" );
		}
	}

	/// <summary>
	/// Scans every plus item. Any fashion item whose set is already in the inventory marks the
	/// package as owned.
	/// </summary>
	protected void CheckHaveInAppItem() {
		if( mInAppData == null )
			return;

		// Reset first, so a repeat call from Refresh drops a stale true. Later items never set it
		// back to false.
		mHaveItem = false;

		for( int i = 0; i < mInAppData._lstPlusItem.Count; ++i ) {

			if( mInAppData._lstPlusItem[ i ]._plusType == NetMessage.ePLUS_TYPE.Item ) {
				ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem( mInAppData._lstPlusItem[ i ]._nPlusValue );
				if( itemBase != null && itemBase.m_eItemType == ITEM_TYPE.FASHION ) {
					ItemFashion itemFashion = itemBase as ItemFashion;
					if( itemFashion != null && Singleton<InvenManager>.Instance.ContainsFashionSet( itemFashion.m_iSetID ) ) {
						mHaveItem = true;
					}
				}
			}
		}
	}

	protected void CheckHaveItem()
	{
		if( mGoodsBase == null )
			return;

		mHaveItem = false;

		GoodsBase goodsBase = mGoodsBase;
		// Only FASHION_SET goods can count as owned. The check uses the goods' m_iSetID, not the
		// item's.
		if( goodsBase != null && goodsBase.m_eBuyCategory == BUY_CATEGORY_TYPE.FASHION_SET ) {
			ItemFashion itemFashion = goodsBase.m_Item as ItemFashion;
			if( Singleton<InvenManager>.Instance.ContainsFashionSet( goodsBase.m_iSetID ) ) {
				mHaveItem = true;
			}
		}
	}

	/// <summary>
	/// Chooses the background in this order: the disabled image when disabled and one exists;
	/// otherwise the down image when clicked or pressed; otherwise the rank image. For example,
	/// rank 2 at rest gives mItemRank3, and the same button once clicked gives mDownImageName.
	/// </summary>
	protected override TexInfo GetImgName() {
		if( mEnable == false && mDisableImageName != null ) {
			return mDisableImageName;
		}

		TexInfo ret = mImageName;
		switch( mItemRank ) {
			case 0:
				ret = mItemRank1;
				break;
			case 1:
				ret = mItemRank2;
				break;
			case 2:
				ret = mItemRank3;
				break;
			case 3:
				ret = mItemRank4;
				break;
			case 4:
				ret = mItemRank5;
				break;
			case 5:
				ret = mItemRank6;
				break;
		}

		TexInfo texInfo = mMouseDown ? mDownImageName : ret;

		// Clicked overrides the mouse-down choice above, so a selected button stays down after
		// release.
		if( mClicked ) {
			texInfo = mDownImageName;
		}
		
		return texInfo;
	}
	
	/// <summary>
	/// Lays text out in a column at dy from the left edge. With SCALE 1, the title is at y+9, the
	/// price line at y+37 and the ability row at y+67.
	/// </summary>
	public override void Draw( Material mat ) {

		float SCALE = TextureMgr.Instance.SCALE;
		float dy = 130 * SCALE;
		float titleY = mRect.y + 9 * SCALE;

		Color moneyColor = gsColor.Orange;
		Color useColor = gsColor.Green;
		
		// Black text on the pressed image, but only when clicks are enabled.
		if( mClicked || mMouseDown ) {
			if( mClickEnable ) {
				moneyColor = Color.black;
				useColor = Color.black;
			}
		}

		// 인앱 상품만 보여줄 때
		if( mGoodsBase == null || mGoodsBase.m_Item == null ) {
			// In-app layout. When there is no in-app data either, nothing is drawn, not even the
			// base background.
			if( mInAppData != null ) {

				base.Draw( mat );

				if( mItemTexInfo != null ) {
					// Trophy art is placed at x+25 and scaled to 0.4; every other icon is placed
					// at x+23 at full size.
					if( mPlusItem != null && mPlusItem._plusType == NetMessage.ePLUS_TYPE.Trophy ) {
						TextureMgr.Instance.DrawInfo( mItemTexInfo, new Vector2( mRect.x + 25 * GuiControl.SCALE, mRect.center.y ), new Vector2( 0.4f, 0.4f ), Color.white, TextureMgr.AlignOPT.LEFT_MID );
					}
					else {
						TextureMgr.Instance.DrawInfo( mItemTexInfo, new Vector2( mRect.x + 23 * GuiControl.SCALE, mRect.y + mRect.height / 2 ), new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_MID );
					}
					if( mSpecialShopPackageExpansionItem == true ) {
						TextureMgr.Instance.DrawFont( "font20", mRect.x + ( dy ), titleY, mSpecialShopInAppItemName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 1, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );

					} else {
						TextureMgr.Instance.DrawFont( "font20", mRect.x + ( dy ), titleY, mInAppItemName, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 1, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );

						// Only item plus types with a positive count get an "xN" label near the
						// icon's bottom, for example "x3".
						if( mPlusItem != null && mPlusItem._plusType == NetMessage.ePLUS_TYPE.Item && mPlusItem._nPlusCount > 0 ) {
							TextureMgr.Instance.DrawFont( "font20OutLine", mRect.x + 110 * GuiControl.SCALE, mRect.yMax +-15 * GuiControl.SCALE, "x"+ mPlusItem._nPlusCount.ToString(), new Color( 0.0f, 1.0f, 1.0f, 1.0f ), TextureMgr.AlignOPT.CENTER_MID, 2, 1.0f, true );
						}
					}
				}
				// Package lists show prices elsewhere, so the price is drawn here only for
				// non-package lists.
				if( mIsPackageList == false ) {
					TextureMgr.Instance.DrawFont( "font20", mRect.x + 415 * SCALE, mRect.center.y, mInAppPrice, moneyColor, TextureMgr.AlignOPT.CENTER_MID, 0, 1.24f );
				}
			}

			// Returning here keeps the goods drawing below from dereferencing a null mGoodsBase or
			// m_Item.
			return;
		}

		// Goods 단일 타입일 때
		base.Draw( mat );
		
		//Item Icon
		if( mItemTexInfo != null ) {
			TextureMgr.Instance.DrawInfo( mItemTexInfo, new Vector2( mRect.x + 23 * SCALE, mRect.y + mRect.height / 2 ), new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_MID );
		}
		


		// 아이템 이름
		if( mSpecialShopPackageExpansionItem == true ) {
			// In the special layout the title sits 10*SCALE lower than in the normal layout.
			TextureMgr.Instance.DrawFont( "font20", mRect.x + dy, titleY + 10 * SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText( mGoodsBase.m_Item.m_strName, false ), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 1, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );
		} else {
			TextureMgr.Instance.DrawFont( "font20", mRect.x + dy, titleY, Singleton<LocalizedMgr>.Instance.GetLocalText( mGoodsBase.m_Item.m_strName, false ), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 1, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );
		}


		// Second text row, 28*SCALE below the title.
		float nextY = titleY + 28 * SCALE;

		// 착용중일때
		if( mHaveItem == true ) {

			// 장비설정 아이템이면 "착용중" 표시
			if( mGoodsBase.m_eBuyCategory == BUY_CATEGORY_TYPE.FASHION_SET ) {
				// Owned fashion sets get one label in useColor, and owned packages a different one
				// in red. Owned goods of any other category show nothing on this row.
				TextureMgr.Instance.DrawFont( "font20", mRect.x + dy, nextY, Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_118", false ), useColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );
			} else if( mGoodsBase.m_eBuyCategory == BUY_CATEGORY_TYPE.PACKAGE ) {
				TextureMgr.Instance.DrawFont( "font20", mRect.x + dy, nextY, Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_164", false ), Color.red, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );
			}
		}
		// 착용중이 아닐때 금액 표시
		else {
			if( mShowMoney == true ) {
				// The same sale condition as CheckEventItem: a sale item, or VIP pricing for a VIP
				// member.
				if( mGoodsBase.m_bSaleItem || ( mGoodsBase.m_nVipPriceID != 0 && Singleton<VIPManager>.Instance.IsVipMember() ) ) {
					if( mSpecialShopPackageExpansionItem == true ) {
						TextureMgr.Instance.DrawInfo( mMoneyTexInfo, new Vector2( mRect.x + dy + 240 * SCALE, nextY-19 * SCALE ), new Vector2( 0.65f, 0.65f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
					}else{
						TextureMgr.Instance.DrawInfo( mMoneyTexInfo, new Vector2( mRect.x + dy -5*SCALE, nextY+1*SCALE ), new Vector2( 0.65f, 0.65f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
					}

					// Stays an empty rect in the special layout, so lX2 there works out to 5.
					Rect rcSalePrice = new Rect();

					if( mSpecialShopPackageExpansionItem == false ) {
						// The pre-sale price is drawn first; the rect it returns positions the
						// strike line and the current price to its right.
						rcSalePrice = TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + dy + 20 * SCALE, nextY+3*SCALE, mGoodsBase.m_nSalePrePrice.ToString(), new Color( 0.156f, 0.156f, 0.156f ), TextureMgr.AlignOPT.LEFT_TOP,0,0.65f,true,-1,true,false,NetMessage.eLANGUAGE_CODE.Korean );
					}

					float lX = mRect.x + dy - 5*SCALE;
					// The strike line ends 5 unscaled pixels past the old price text.
					float lX2 = rcSalePrice.x + rcSalePrice.width +5;

					if( mSpecialShopPackageExpansionItem == true ) {
						// The special layout draws the sale-line image and the old price only for
						// true sale items, not for VIP-only discounts. It then draws the current
						// price at fixed offsets.
						if( mGoodsBase.m_bSaleItem ) {
							TextureMgr.Instance.DrawInfo( mSaleLine, new Vector2( mRect.center.x + 183 * GuiControl.SCALE, mRect.center.y -19 * GuiControl.SCALE ), new Vector2( 1.0f, 1.0f ), Color.black, TextureMgr.AlignOPT.CENTER_MID );
							TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + 400 * SCALE, mRect.y + 20 * SCALE, mGoodsBase.m_nSalePrePrice.ToString() , new Color( 0.156f, 0.156f, 0.156f ), TextureMgr.AlignOPT.LEFT_TOP,0,0.65f,true,-1,true,false,NetMessage.eLANGUAGE_CODE.Korean );
						}

						TextureMgr.Instance.DrawInfo( mMoneyTexInfo, new Vector2( mRect.x + 360 * SCALE, mRect.y + 48 * SCALE ), new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
						TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + 400 * SCALE, mRect.y + 50 * SCALE, Singleton<GoodsManager>.Instance.GetPrice( mGoodsBase ).ToString(), moneyColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );
					}
					else {
						// 원래가격 선그리기
						GuiScrollY_EX1 scrollY = mParentControl as GuiScrollY_EX1;
						// The strike line is drawn only when the parent is a GuiScrollY_EX1. Its
						// 2*SCALE band must start below the clip top and end within the clip
						// bottom.
						if( scrollY != null ) {
							Rect clipRmainaingC = scrollY.GetClipRect();

							// line그려진 최하단 지점이 리스트끝나는 부분보다 작거나 같은 경우만 그려준다.
							if( rcSalePrice.y + rcSalePrice.height / 2 - 1 * SCALE > clipRmainaingC.y && rcSalePrice.y + rcSalePrice.height / 2 + 1 * SCALE <= clipRmainaingC.y + clipRmainaingC.height ) {
								TextureMgr.Instance.DrawSolidRect( lX, rcSalePrice.y + rcSalePrice.height / 2 - 1 * SCALE, lX2, rcSalePrice.y + rcSalePrice.height / 2 + 1 * SCALE , new Color( 0.156f, 0.156f, 0.156f ) );
							}

						}


						// 돈표시
						TextureMgr.Instance.DrawInfo( mMoneyTexInfo, new Vector2( rcSalePrice.x + rcSalePrice.width + 13 * SCALE, nextY - 8 * SCALE ), new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
						// The current price from GoodsManager follows the old price: the mark at
						// +13*SCALE and the number at +50*SCALE past its right edge.
						TextureMgr.Instance.DrawFont( "font30_Main", rcSalePrice.x + rcSalePrice.width + 50 * SCALE, nextY - 4 * SCALE, Singleton<GoodsManager>.Instance.GetPrice( mGoodsBase ).ToString(), moneyColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );
					}

				} 
				else if(mSpecialShopPackageExpansionItem == true) {
					TextureMgr.Instance.DrawInfo( mMoneyTexInfo, new Vector2( mRect.x + dy + 228*SCALE , nextY - 3 * SCALE ), new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
					// Non-sale special layout: the base price is right-aligned, anchored from the
					// right edge of the rect.
					TextureMgr.Instance.DrawFont( "font30_Main", mRect.xMax +  dy + -150 * SCALE, nextY - 0 * SCALE, mGoodsBase.m_iPrice.ToString(), moneyColor, TextureMgr.AlignOPT.RIGHT_TOP, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );
				}
				else {
					// Normal non-sale layout: the mark, then m_iPrice 32*SCALE to the right of the
					// text column.
					TextureMgr.Instance.DrawInfo( mMoneyTexInfo, new Vector2( mRect.x + dy-5*SCALE, nextY - 8 * SCALE ), new Vector2( 1.0f, 1.0f ), Color.white, TextureMgr.AlignOPT.LEFT_TOP );
					TextureMgr.Instance.DrawFont( "font30_Main", mRect.x + dy + 32 * SCALE, nextY - 4 * SCALE, mGoodsBase.m_iPrice.ToString(), moneyColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 1.0f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.Korean );
				}
			}
		}

		// Third row, 30*SCALE below the price row, for the ability display.
		nextY += (30 * SCALE);

		if( mDrawAbillity ) {
			DrawAbillity( mRect.x + dy, nextY );
		}

		// The event badge overlaps the top-left corner by 2*SCALE.
		if( _texShopEvent != null ) {
			TextureMgr.Instance.DrawInfo( _texShopEvent, new Vector2( mRect.x - 2 * SCALE, mRect.y - 2 * SCALE ), TextureMgr.AlignOPT.LEFT_TOP );
		}

		if( _texLimited != null ) {
			TextureMgr.Instance.DrawInfo( _texLimited, new Vector2( mRect.x + 334 * SCALE, mRect.y + 42 * SCALE ), TextureMgr.AlignOPT.LEFT_TOP );
			string limitCount = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_475", false ), mGoodsBase.m_nBuyLimitedItemCount );
			TextureMgr.Instance.DrawFont( "font20", mRect.x + 404 * SCALE, mRect.y + 45 * SCALE, limitCount, new Color32( ( byte )255, ( byte )110, ( byte )110, ( byte )255 ), TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f );
			// Remaining time is the end time minus the TimeManager clock. For example, 1 day 5
			// hours uses the days format with (1, 5), and 23 hours uses the hours format with 23.
			TimeSpan remainTime = mGoodsBase.m_BuyLimitedEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
			string limitTime = string.Empty;
			if( remainTime.Days > 0 ) {
				limitTime = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_474", false ), remainTime.Days, remainTime.Hours );
			} else {
				limitTime = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_473", false ), remainTime.Hours );
			}
			TextureMgr.Instance.DrawFont( "font20", mRect.x + 404 * SCALE, mRect.y + 65 * SCALE, limitTime, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.0f );
		}

		
		// The grade badge at the top right is drawn for every category except INAPP.
		if( mGoodsBase.m_eBuyCategory != BUY_CATEGORY_TYPE.INAPP ) {
			// 이큅먼트 등급 표시
			TextureMgr.Instance.DrawItemGrade( mRect.x + mRect.width - 107 * TextureMgr.Instance.SCALE, mRect.y + 6 * TextureMgr.Instance.SCALE, mGoodsBase.m_Item.m_eItemGrade );
		}


		DrawBonusMark();

		// 갯수 단위 판매 구매제품이면
		if( mGoodsBase.m_eBuyMethod == BUY_METHOD.ONCE && mGoodsBase.m_iBuyValue != 1 ) {
			// Quantity label for goods sold as a bundle, for example "x10" when m_iBuyValue is 10.
			// A single unit shows no label.
			DrawItemCount( mGoodsBase.m_iBuyValue );
		}
				
	}
	
	/// <summary>
	/// Reads plus-item slot 2 of the goods; a plus type of 0 means no bonus and nothing is drawn.
	/// Types other than the five handled leave bonusInfo null, while the bonus background is still
	/// drawn.
	/// </summary>
	private void DrawBonusMark() {
		// 보너스가 없다면
		if( mGoodsBase.GetPlusItem( 2 )._plusType == 0 ) {
			return;
		}

		TexInfo bonusInfo = null;
		switch( mGoodsBase.GetPlusItem( 2 )._plusType ) {
			case NetMessage.ePLUS_TYPE.MONEY_GP: {
					bonusInfo = mBonus_GP;
				}
				break;
			case NetMessage.ePLUS_TYPE.MONEY_STAR: {
					bonusInfo = mBonus_SP;
				}
				break;
			case NetMessage.ePLUS_TYPE.MONEY_EXP: {
					bonusInfo = mBonus_Exp;
				}
				break;
			case NetMessage.ePLUS_TYPE.MONEY_MILEAGE: {
					// MONEY_MILEAGE is shown with the chance mark, and MONEY_HEART with the drink
					// icon.
					bonusInfo = mBonus_Chip;
				}
				break;
			case NetMessage.ePLUS_TYPE.MONEY_HEART: {
					bonusInfo = mBonus_Drink;
				}
				break;
		}

		// The bonus background sits in the bottom-left corner, with the currency icon centered on
		// it at 0.7 scale.
		TextureMgr.Instance.DrawInfo( mBonusTex, mRect.x + 3 * TextureMgr.Instance.SCALE, mRect.y + mRect.height - 3 * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_BOT );
		TextureMgr.Instance.DrawInfo( bonusInfo, new Vector2( mRect.x + 20 * TextureMgr.Instance.SCALE, mRect.y + mRect.height - 19 * TextureMgr.Instance.SCALE ), new Vector2( 0.7f, 0.7f ), Color.white, TextureMgr.AlignOPT.CENTER_MID );
	}

	/// <summary>
	/// Draws an "xN" label in cyan outline text near the bottom of the icon area.
	/// </summary>
	private void DrawItemCount( int nCount ) {
		TextureMgr.Instance.DrawFont( "font20OutLine", mRect.x + 94 * TextureMgr.Instance.SCALE, mRect.y + mRect.height - 14 * TextureMgr.Instance.SCALE, "x" + nCount.ToString(), new Color( 0.0f, 1.0f, 1.0f, 1.0f ), TextureMgr.AlignOPT.CENTER_MID, 2, 1.0f );

	}

	/// <summary>
	/// Virtual, so subclasses can replace the ability row. It reads mGoodsBase.m_Item, so Draw
	/// calls it only in the goods layout.
	/// </summary>
	public virtual void DrawAbillity( float fX, float fY ) {
		TextureMgr.Instance.DrawAbility( fX, fY, mGoodsBase.m_Item.m_iABT_Value, Color.black, -2.0f, true );

	}

	public override void ClickAction() {

		// 비동기 통신시 연타 방지
		if( mClickEnable == false )
			return;

		// Goods take priority. The in-app branch runs only when no goods were given.
		if( mGoodsBase != null ) {
			if( mShopBuyTry ) {
				// Publishes the selection: the goods, their ownership flag, a cleared trophy and
				// the try-on target. The other shop UI reads these from the managers.
				GolfShopActionMgr.Instance.Goods = mGoodsBase;
				GolfShopActionMgr.Instance.mHaveItem = mHaveItem;
				GolfShopActionMgr.Instance.TrophyData = null;

				Singleton<GoodsManager>.Instance.TryOn = mGoodsBase;
				Singleton<LogManager>.Instance.LogUnity( mGoodsBase.m_iItemID.ToString() );

				UI_ResultUnlock.onShopBtnClick();
				// Passes the button's own top-left corner, which lies inside the area
				// OpenLeftBoarder tests.
				OpenLeftBoarder( new Vector2( mRect.x, mRect.y ) );
			}

			if( mDescOpen ) {
				GolfShopActionMgr.Instance.OpenItemDescWindow( mGoodsBase.m_Item, new Vector2( mRect.x, mRect.y ) );					
			}
		}
		else if( mInAppData != null ) {
			if( mShopBuyTry ) {
				// Goods are cleared so the manager treats the in-app data as the current
				// selection.
				GolfShopActionMgr.Instance.Goods = null;
				GolfShopActionMgr.Instance.mInAppData = mInAppData;
				GolfShopActionMgr.Instance.mHaveItem = mHaveItem;
				GolfShopActionMgr.Instance.TrophyData = null;

				Singleton<LogManager>.Instance.LogUnity( mInAppData._nShopId.ToString() );

				UI_ResultUnlock.onShopBtnClick();
				OpenLeftBoarder( new Vector2( mRect.x, mRect.y ) );
			}

			// Descriptions open only for item plus types whose item is found.
			if( mDescOpen && mPlusItem != null && mPlusItem._plusType == NetMessage.ePLUS_TYPE.Item ) {
				ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem( mPlusItem._nPlusValue );

				if( itemBase != null )
					GolfShopActionMgr.Instance.OpenItemDescWindow( itemBase, new Vector2( mRect.x, mRect.y ) );
			}
		}

	} // ClickAction

	/// <summary>
	/// Opens the left panel once by clicking the stored LeftOpenBtn. It does nothing while
	/// LeftCloseBtn exists, meaning the panel is already open.
	/// </summary>
	public virtual void OpenLeftBoarder( Vector2 position ) {
		// 팝업이 켜져있음
		if( GolfShopActionMgr.Instance.LeftCloseBtn != null )
			return;

		// 화면 왼쪽면 클릭
		Rect effectiveRect = new Rect( mRect.x - mRect.width / 2, mRect.y - mRect.height, mRect.width * 2, mRect.height * 3 );
		// The test area is the button widened by half its width on each side and by one height
		// above and below. For example, rect (100,200,400,130) gives (-100,70,800,390). The check
		// also requires goods mode, so in-app clicks never open the panel.
		if( effectiveRect.Contains( position ) && GolfShopActionMgr.Instance.LeftOpenBtn != null && mGoodsBase != null ) {
			GolfShopActionMgr.Instance.LeftOpenBtn.ClickAction();
			// Cleared after one use, so later clicks do not trigger the panel again.
			GolfShopActionMgr.Instance.LeftOpenBtn = null;
		}
	}

	public override bool onTouchUp_1( Vector2 position ) {
		return base.onTouchUp_1( position );
	}

	

	/// <summary>
	/// Recomputes ownership, for example after a purchase. The manager's flag is updated only when
	/// this button's goods or in-app data is the current selection, so other buttons do not
	/// overwrite it.
	/// </summary>
	public override void Refresh() {
		base.Refresh();

		if( mGoodsBase != null ) {
			CheckHaveItem();

			if( GolfShopActionMgr.Instance.Goods == mGoodsBase ) {
				GolfShopActionMgr.Instance.mHaveItem = mHaveItem;
			}
		}
		else if( mInAppData != null ) {
			CheckHaveInAppItem();

			if( GolfShopActionMgr.Instance.mInAppData == mInAppData ) {
				GolfShopActionMgr.Instance.mHaveItem = mHaveItem;
			}
		}
	}
}
