using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The in-app bonus event: its products with their bonus goods, how many may be bought and
/// until when.
/// </summary>
public class BonusItemData
{
	public int _nShopId;
	public int m_iMembershipID;
	public int mLimitedPurchaseCnt;
	public int mPurchaseCount;
	public DateTime InappEnd = DateTime.MinValue;
	public List<BonusItemInfo> bonusItemList = new List<BonusItemInfo>();

	public bool Parse(XmlElement xe)
	{
		if (!int.TryParse(xe.GetAttribute("ShopID"), out _nShopId))
			return false;
		int.TryParse(xe.GetAttribute("MembershipID"), out m_iMembershipID);
		int.TryParse(xe.GetAttribute("Limited_Purchase_Count"), out mLimitedPurchaseCnt);
		DateTime.TryParse(xe.GetAttribute("End_Time"), out InappEnd);

		bonusItemList.Clear();
		foreach (XmlNode node in xe.SelectNodes("Bonus_Item"))
		{
			BonusItemInfo info = new BonusItemInfo();
			if (info.Parse(node as XmlElement))
				bonusItemList.Add(info);
		}
		return true;
	}
}
