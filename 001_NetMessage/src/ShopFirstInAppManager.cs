using System.Xml;

/// <summary>
/// The first-purchase offer of GAMEDATA/InappScript_new (/db/ShopFirstInapp_Set/ShopFirstInapp_Info,
/// in step order).
/// </summary>
public class ShopFirstInAppManager : Singleton<ShopFirstInAppManager>
{
	private ShopFirstInAppData m_Data = null;

	public ShopFirstInAppManager()
	{
		XMLDoc doc = new XMLDoc("GAMEDATA/InappScript_new", false);
		if (doc.FileNotFount)
			return;

		ShopFirstInAppData data = new ShopFirstInAppData();
		foreach (XmlNode node in doc.SelectNodes("/db/ShopFirstInapp_Set/ShopFirstInapp_Info"))
		{
			ShopFirstInAppInfo info = new ShopFirstInAppInfo();
			if (info.Parse(node as XmlElement))
				data.ItemList.Add(info);
		}
		if (data.ItemList.Count > 0)
			m_Data = data;
	}

	public ShopFirstInAppData GetShopFirstInAppData()
	{
		return m_Data;
	}

	/// <summary>
	/// Whether a step of the offer is still for sale.
	/// </summary>
	public bool IsAvailableItem()
	{
		return m_Data != null && m_Data.GetCurrItem() != null;
	}
}
