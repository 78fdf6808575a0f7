using System.Collections.Generic;
using System.Xml;
using gs;

/// <summary>
/// The shop's goods by shop id, read from the shop data, with the price a buyer pays and the
/// limited-edition stock.
/// </summary>
public class GoodsManager : Singleton<GoodsManager>
{
	private Dictionary<int, GoodsBase> m_dicGoods = new Dictionary<int, GoodsBase>();

	// Shop id of the last limited goods a buy request was sent for.
	private int m_iBuyLimitedShopId = 0;

	// Goods the avatar tries on in the shop.
	public GoodsBase TryOn = null;

	public bool Parse(string strFile)
	{
		m_dicGoods.Clear();

		XMLDoc doc = new XMLDoc(strFile);
		XmlNodeList kNodeList = doc.SelectNodes("/db/GoodsSet/Goods");
		foreach (XmlNode kNode in kNodeList)
		{
			GoodsBase kGoods = new GoodsBase();
			if (kGoods.Parse(kNode as XmlElement) == false)
				continue;

			if (m_dicGoods.ContainsKey(kGoods.m_iGoodsID))
			{
				Singleton<LogManager>.Instance.LogError("Goods] duplicated shop id - " + kGoods.m_iGoodsID);
				continue;
			}
			m_dicGoods.Add(kGoods.m_iGoodsID, kGoods);
		}
		return true;
	}

	public GoodsBase GetGoods(int iShopID)
	{
		GoodsBase kGoods = null;
		m_dicGoods.TryGetValue(iShopID, out kGoods);
		return kGoods;
	}

	/// <summary>Every goods of the shop data, in no particular order.</summary>
	public IEnumerable<GoodsBase> GetAllGoods()
	{
		return m_dicGoods.Values;
	}

	public List<GoodsBase> GetGoodsByItemID(int iItemID)
	{
		List<GoodsBase> list = new List<GoodsBase>();
		foreach (GoodsBase kGoods in m_dicGoods.Values)
		{
			if (kGoods.m_iItemID == iItemID)
				list.Add(kGoods);
		}
		return list;
	}

	/// <summary>
	/// The price after the VIP discount of the goods' VIP price group.
	/// </summary>
	public int GetPrice(GoodsBase kGoods)
	{
		if (kGoods == null)
			return 0;

		int iSaleRatio = 0;
		if (kGoods.m_nVipPriceID != 0 && Singleton<VIPManager>.Instance.IsVipMember())
			iSaleRatio = Singleton<VIPManager>.Instance.GetVipSaleRatio(kGoods);

		return kGoods.m_iPrice - (kGoods.m_iPrice * iSaleRatio / 100);
	}

	/// <summary>
	/// Goods on sale, in the level range and, when they name items the buyer must hold, with one
	/// of those items in the inventory.
	/// </summary>
	public bool IsShowAtShop(GoodsBase kGoods)
	{
		if (kGoods == null || kGoods.m_bSell == false)
			return false;

		int iLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		if (iLevel < kGoods.m_nShowLevelMin || iLevel > kGoods.m_nShowLevelMax)
			return false;

		bool bNeedItem = false;
		for (int i = 0; i < kGoods.m_sShowHaveItem.Count; i++)
		{
			if (kGoods.m_sShowHaveItem[i] == 0)
				continue;
			bNeedItem = true;
			if (Singleton<InvenManager>.Instance.IsHaveItem(kGoods.m_sShowHaveItem[i]))
				return true;
		}
		return bNeedItem == false;
	}

	public void SetBuyLimitedShopId(int iShopID)
	{
		m_iBuyLimitedShopId = iShopID;
	}

	/// <summary>
	/// After a buy answer: the limited goods bought has one less in stock and stops selling when
	/// none is left.
	/// </summary>
	public void CheckLimitedItemState()
	{
		GoodsBase kGoods = GetGoods(m_iBuyLimitedShopId);
		m_iBuyLimitedShopId = 0;

		if (kGoods == null || kGoods.m_bBuyLimited == false)
			return;

		if (kGoods.m_nBuyLimitedItemCount > 0)
			kGoods.m_nBuyLimitedItemCount--;

		if (kGoods.m_nBuyLimitedItemCount <= 0)
			kGoods.m_bSell = false;
	}

	/// <summary>
	/// The goods of the hot category (BUY_CATEGORY_HOT) that sell the item (memberships are sold
	/// this way); null when there are none.
	/// </summary>
	public GoodsBase GetHotCategoryGoodsByItemID(int iItemID)
	{
		foreach (GoodsBase kGoods in m_dicGoods.Values)
		{
			if (kGoods.m_iItemID == iItemID && kGoods.m_eBuyCategory == BUY_CATEGORY_TYPE.BUY_CATEGORY_HOT)
				return kGoods;
		}
		return null;
	}
}
