using System.Xml;

/// <summary>
/// One day's reward of the daily bonus tables: the day, the reward kind, its value (an amount, a
/// percent of exp or an item id) and count.
/// </summary>
public class DailyRewardData
{
	public int m_nDailyDay;
	public gs.eREWARD_TYPE m_eDailyRewardType = gs.eREWARD_TYPE.PLUS_NONE;
	public int m_nRewardValue;
	public int m_nRewardCount;
	public bool m_bActive;
	// a beginner reward (true) or a comeback one
	public bool m_bBeginner;

	public void Decode(XmlElement kElement, bool bBeginner = false)
	{
		m_bBeginner = bBeginner;
		m_bActive = gs.XMLUtil.ParseBool(kElement.GetAttribute("ACTIVE"));
		int.TryParse(kElement.GetAttribute("DAY"), out m_nDailyDay);
		gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>(kElement.GetAttribute("REWARD_TYPE").ToUpper(), ref m_eDailyRewardType);
		int.TryParse(kElement.GetAttribute("REWARD_VALUE"), out m_nRewardValue);
		if (!int.TryParse(kElement.GetAttribute("REWARD_COUNT"), out m_nRewardCount))
			m_nRewardCount = 1;
	}
}
