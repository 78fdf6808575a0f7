/*
 * Scrolling list of gift item buttons. The constructor only sends the in-app info request and
 * leaves the list empty. Refresh rebuilds every button from InAppManager's list for the shared
 * current category, then returns to page 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_InAppGiftPageBtnSet : GuiScrollY_EX2
{
	private List<InAppData> mDatas;

	public UI_InAppGiftPageBtnSet(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, 
	                              float pageSize) : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		mDatas = null;

		Singleton<CNetwork>.Instance.GAME_REQ_INAPP_DB_INFO(null);
	}

	public override void Refresh()
	{
		base.Refresh();

		// Children are removed before the lookup, so a null list leaves the page empty.
		mDatas = null;
		DelChild();

		mDatas = Singleton<InAppManager>.Instance.GetInAppGiftItemList(Singleton<InAppGiftManager>.Instance.CurCategory);

		if (mDatas == null)
			return;

		for (int i = 0; i < mDatas.Count; i++)
		{
			// 진짜 표시 되면 안되는 것 예외처리
			{
				GoodsBase goodsData = mDatas[i]._goods;
				// Goods not attached to the entry are looked up by shop id. Entries for which no
				// goods are found are still shown; only goods that the GoodsManager rejects are
				// skipped.
				if ( goodsData == null )
				{
					goodsData = Singleton<GoodsManager>.Instance.GetGoods(mDatas[i]._nShopId);
				}

				if ( goodsData != null && !Singleton<GoodsManager>.Instance.IsShowAtShop(goodsData) )
					continue;
			}
			
			new UI_InAppGiftItemBtn(this, mDatas[i], TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
		}

		SetPage(0);
		ResetPosition();
	}
}
