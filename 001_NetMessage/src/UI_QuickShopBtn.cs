/*
 * A shortcut button that offers the main-shop item for the player's level. The constructor sizes
 * the button from the shop background texture, then uses the player's level to get a shop ID and
 * that shop ID to get an item ID. The item icon is loaded only when both IDs are positive. Draw
 * paints the background and the icon, and enlarges the icon while pressed. A click looks up the
 * goods for the shop ID and hands them to GolfShopActionMgr. It then either reports a fashion set
 * that is already complete or opens the buy dialog for the item type.
 */
using UnityEngine;

public class UI_QuickShopBtn : Gui2ImgBtn
{
	TexInfo texInfo;
	TexInfo texBG = TaiManager.Instance.GetTexInfo("ios_img_main_ranking_quickshopbg");
	int itemID;
	int shopID;

	public UI_QuickShopBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginX, float marginY)
		:base(parent, string.Empty, string.Empty, alignOpt, marginX, marginY, ConstEHeader.EHTYPE.EH_UNKNOWN, 1f)
	{

		OriginalInfo rct = TextureMgr.AdjRect(parent.ControlRt, alignOpt,
												marginX, marginY,
												texBG.Width, texBG.Height);
		
		Init(parent, rct);

		// The item ID is looked up from the shop ID, so the shop ID must be fetched first.
		shopID = Singleton<MainShopManager>.Instance.GetMainShopShopID(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
		itemID = Singleton<MainShopManager>.Instance.GetMainShopItemID(shopID);
		
		// A zero or negative ID leaves texInfo null, and Draw then skips the item icon.
		if (shopID > 0 && itemID > 0)
		{
			texInfo = TaiManager.Instance.GetTexInfo("img_item_" + itemID);
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawInfo(texBG, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f), new Vector2(1f, 1f),
									Color.white, TextureMgr.AlignOPT.CENTER_MID);

		//아이템 이미지.
		if (texInfo != null)
		{
			Vector2 scaleV = new Vector2(1f, 1f);
			if (mMouseDown == true)
			{
				// While pressed the icon is drawn at 125%, so a 40-pixel icon becomes 50.
				scaleV = new Vector2(1.25f, 1.25f);
			}

			TextureMgr.Instance.DrawInfo(texInfo, new Vector2(mRect.x + mRect.width * 0.5f + 1f * scale, mRect.y + mRect.height * 0.5f - 6f * scale), scaleV,
											Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
	}

	public override void ClickAction()
	{
		base.ClickAction();

		GoodsBase pGoods = Singleton<GoodsManager>.Instance.GetGoods(shopID);
		GolfShopActionMgr.Instance.Goods = pGoods;
		
		if (pGoods != null)
		{
			// A complete fashion set shows a message box and returns before any buy dialog opens.
			if (CheckHaveItem(pGoods) == true)
			{
				new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_722"));
				return;
			}
			if (pGoods.m_Item != null)
			{
				// Item types with no case here open no dialog.
				switch (pGoods.m_Item.m_eItemType)
				{
					case gs.ITEM_TYPE.ITEM_TYPE_CLUB: 
						new UI_BuyClubMsgBox(pGoods);
						break;
						
					case gs.ITEM_TYPE.ITEM_TYPE_FASHION:
						new UI_BuyFashionMsgBox(pGoods);
						break;
						
					case gs.ITEM_TYPE.ITEM_TYPE_USE: 
						if (pGoods.IsPackageItem())
						{
							new UI_BuyUsePakageMsgBox(pGoods);
						}
						else
						{
							new UI_BuyUseMsgBox(pGoods);
						}
						break;
						
					case gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG:
						new UI_BuyGolfBagMsgBox(pGoods);                        
						break;

					case gs.ITEM_TYPE.ITEM_TYPE_ETC:
						new UI_BuyEtcMsgBox(pGoods );
						break;
				}
			}
		}
	}
	
	public bool CheckHaveItem(GoodsBase pGoods)
	{
		if(pGoods == null)
		{
			return false;
		}
		bool bCheck = false;
		// Only the first package entry is checked, and only a fashion entry can make the result
		// true.
		GoodsBase pGoodsSet = Singleton<GoodsManager>.Instance.GetGoods(pGoods.m_iPackage[0]);
		
		if (pGoodsSet != null && pGoodsSet.m_Item.m_eItemType == gs.ITEM_TYPE.ITEM_TYPE_FASHION)
		{
			ItemFashion itemFashion = pGoodsSet.m_Item as ItemFashion;
			FashionSet pSet = Singleton<FashionSetManager>.Instance.GetFashionSet(itemFashion.m_iSetID);
			
			int k;
			// Walks fashion types 0 to 4. A type whose item the inventory lacks breaks early and
			// leaves k below 5. Types with no item in the set count as owned.
			for (k = 0; k < 5; k++)
			{
				ItemFashion pItem = pSet.GetItemByFashionType(k);
				
				if (pItem != null)
				{
					InvenFashionItem inven = Singleton<InvenManager>.Instance.GetFashionListByItemID(pItem.m_iID);
					
					if (inven == null)
					{
						break;
					}
				}
			}
			//모든 구성품을 다 가지고 있을때
			if (k == 5)
			{
				bCheck = true;
			}
		}
		return bCheck;
	}

}
