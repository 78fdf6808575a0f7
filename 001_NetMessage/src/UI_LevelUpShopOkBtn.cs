/*
 * Purchase button of the level-up shop. It holds the shop data and up to three goods and registers
 * them with LevelUpShopManager as soon as it is built. A click starts an in-app purchase only when
 * the inventory check finds no goods that would not fit. A failed check may show an inventory
 * prompt and stops the purchase.
 */
using UnityEngine;

public class UI_LevelUpShopOkBtn : Gui2ImgBtn 
{
	private LevelUpShopData mData = null;
	private GoodsBase mGoods1 = null;
	private GoodsBase mGoods2 = null;
	private GoodsBase mGoods3 = null;
	private InAppData mInAppData = null;
	public UI_LevelUpShopOkBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, LevelUpShopData data, GoodsBase goods1, GoodsBase goods2, GoodsBase goods3) 
		: base(parent, "ios_btn_popup_05_normal", "ios_btn_popup_05_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.LOBBY, 1f)
	{
		mData = data;
		mGoods1 = goods1;
		mGoods2 = goods2;
		mGoods3 = goods3;
		// The purchase request carries only the product ID and shop ID from the shop data.
		mInAppData = new InAppData();
		mInAppData._strProductId = data.mProductId;
		mInAppData._nShopId = data.mShopId;
		Singleton<LevelUpShopManager>.Instance.SetBuyGoods(goods1, goods2, goods3);
	}

	public override void Draw (Material mat)
	{
		TexInfo info = GetImgName();
		TextureMgr.Instance.DrawInfo(info, new Vector2(mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f), new Vector2(mImgScale, mImgScale), new Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width * 0.5f, mRect.y + mRect.height * 0.5f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_57", false), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f, true, -1, true);
	}

	public override void ClickAction ()
	{
		base.ClickAction ();
		bool isFull = false;
		if (mGoods1 != null) { isFull = CheckInvenFull(mGoods1); }
		// || stops at the first full result, so later goods are not checked and raise no prompt of
		// their own.
		if (mGoods2 != null) { isFull = isFull || CheckInvenFull(mGoods2); }
		if (mGoods3 != null) { isFull = isFull || CheckInvenFull(mGoods3); }
		if (isFull) { return; }

		// The flag is set before BuyItem, and the shop popup closes right after the request is
		// sent.
		Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods = true;
		InAppScript.Instance.BuyItem(mInAppData, false);
		mParentControl.Destroy(false);
	}

	private bool CheckInvenFull(GoodsBase goods)
	{
		ItemBase item = Singleton<ItemManager>.Instance.GetItem(goods.m_iItemID);

		// An unknown item blocks the purchase, the same as a full inventory.
		if (item == null)
		{
			Singleton<LogManager>.Instance.LogUnityWarning("Item is not exist : " + goods.m_iItemID);
			return true;
		}

		if (item.m_eItemType == gs.ITEM_TYPE.CLUB || item.m_eItemType == gs.ITEM_TYPE.BAG)
		{
			// Clubs and bags share the club inventory check, and both open the club extension
			// prompt.
			if (!CUtil.Instance.CheckClubInventoryCondition())
			{
				UIManager.Instance.CreateInvenExtensionType(gs.ITEM_TYPE.CLUB);
				return true;
			}
			else
			{
				return false;
			}
		}
		else if (item.m_eItemType == gs.ITEM_TYPE.USE)
		{
			if (!CUtil.Instance.CheckInventoryCondition(goods))
			{
				// The prompt shown depends on the expansion type; for any other type none is
				// shown, but the purchase is still blocked.
				if (Singleton<InvenManager>.Instance.ExpensionItemType == gs.ITEM_LOCKER_EXPENSION_TYPE.WAREHOUSE)
				{
					UIManager.Instance.CreateInvenExtensionType(gs.ITEM_TYPE.USE);
				}
				else if(Singleton<InvenManager>.Instance.ExpensionItemType == gs.ITEM_LOCKER_EXPENSION_TYPE.SYVOVO)
				{
					string text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_631", false), 9999);
					CUtil.Instance.CreateMessageBoxOK(text, ConstEHeader.EHTYPE.LOBBY);
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			// Fashion, consumable and other types are not checked and never block.
			return false;
		}
	}
}
