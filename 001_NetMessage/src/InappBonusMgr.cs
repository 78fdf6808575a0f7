using System.Xml;

/// <summary>
/// The in-app bonus event of GAMEDATA/InappScript_new (/db/InappBonus_Set/InappBonus_Info), if
/// one is set.
/// </summary>
public class InappBonusMgr : Singleton<InappBonusMgr>
{
	private BonusItemData m_BonusItemData = null;

	// While the bonus icon plays its action the in-app shop is not opened over it.
	public bool IconAction = false;

	public InappBonusMgr()
	{
		XMLDoc doc = new XMLDoc("GAMEDATA/InappScript_new", false);
		if (doc.FileNotFount)
			return;

		foreach (XmlNode node in doc.SelectNodes("/db/InappBonus_Set/InappBonus_Info"))
		{
			BonusItemData data = new BonusItemData();
			if (data.Parse(node as XmlElement))
			{
				m_BonusItemData = data;
				break;
			}
		}
	}

	public BonusItemData GetBonusItemData()
	{
		return m_BonusItemData;
	}

	public int BonusInappItemCount
	{
		get { return (m_BonusItemData == null) ? 0 : m_BonusItemData.bonusItemList.Count; }
	}

	/// <summary>
	/// Whether a bonus product can still be bought: the event is running and its purchase limit is
	/// not reached.
	/// </summary>
	public bool IsExistsAvailItem()
	{
		if (m_BonusItemData == null)
			return false;
		if (m_BonusItemData.InappEnd <= Singleton<TimeManager>.Instance.GetCurrentTime())
			return false;
		return m_BonusItemData.mPurchaseCount < m_BonusItemData.mLimitedPurchaseCnt;
	}
}
