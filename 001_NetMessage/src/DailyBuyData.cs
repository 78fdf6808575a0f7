using System.Xml;

/// <summary>
/// Buying the missing days of the daily bonus on a given day count: the price (SP), its texts, and
/// the bonus goods offered after it.
/// </summary>
public class DailyBuyData
{
	public int m_nBuyCount;
	public bool m_bActive;
	public int m_nBuyCost;
	public string m_sBuyTextKey = string.Empty;
	public string m_sHelpTextKey = string.Empty;
	public bool m_bBonusBuyOpen;
	public int m_nBonusShopID;

	public void Decode(XmlElement kElement)
	{
		m_bActive = gs.XMLUtil.ParseBool(kElement.GetAttribute("ACTIVE"));
		int.TryParse(kElement.GetAttribute("BUY_COUNT"), out m_nBuyCount);
		int.TryParse(kElement.GetAttribute("BUY_COST"), out m_nBuyCost);
		m_sBuyTextKey = kElement.GetAttribute("BUY_TEXT");
		m_sHelpTextKey = kElement.GetAttribute("HELP_TEXT");
		m_bBonusBuyOpen = gs.XMLUtil.ParseBool(kElement.GetAttribute("BONUS_BUY_OPEN"));
		int.TryParse(kElement.GetAttribute("BONUS_SHOP_ID"), out m_nBonusShopID);
	}
}
