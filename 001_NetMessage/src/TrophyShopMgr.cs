using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The trophy shop: trophies bought or upgraded with game money and trophies sold through the
/// store, from GAMEDATA/TrophyScript, and the trophy being bought.
/// </summary>
public class TrophyShopMgr : Singleton<TrophyShopMgr>
{
	public enum eTrophyCategory
	{
		MAINSHOP,
		TROPHYROOM,
	}

	private List<TrophyShopData> mTrophyShopList = new List<TrophyShopData>();
	public List<InappTrophyShopData> mInappTrophyList = new List<InappTrophyShopData>();

	// 구매중인 트로피
	public eTrophyCategory buyTrophyType = eTrophyCategory.MAINSHOP;
	public TrophyShopData buyTrophyShopData = null;

	public TrophyShopMgr()
	{
		Parse("GAMEDATA/TrophyScript");
	}

	public bool Parse(string strFile)
	{
		mTrophyShopList.Clear();
		mInappTrophyList.Clear();

		XMLDoc doc = new XMLDoc(strFile, false);
		if (doc.FileNotFount)
			return false;

		foreach (XmlNode node in doc.SelectNodes("/db/Trophy_Shop_Set/Trophy_Shop_Info"))
		{
			TrophyShopData data = new TrophyShopData();
			if (data.Parse(node as XmlElement))
				mTrophyShopList.Add(data);
		}

		foreach (XmlNode node in doc.SelectNodes("/db/Inapp_Trophy_Set/Inapp_Trophy_Info"))
		{
			InappTrophyShopData data = new InappTrophyShopData();
			if (data.Parse(node as XmlElement))
				mInappTrophyList.Add(data);
		}
		return true;
	}

	/// <summary>
	/// Whether the trophy can be bought: it is on sale for game money or through the store.
	/// </summary>
	public bool IsAble(int trophyID)
	{
		if (mTrophyShopList.Exists(x => x.nTrophyID == trophyID && x.nTrophyCount == 0))
			return true;
		return GetInappTrophyData(trophyID) != null;
	}

	public InappTrophyShopData GetInappTrophyData(int trophyID)
	{
		return mInappTrophyList.Find(x => x.nTrophyID == trophyID);
	}

	/// <summary>
	/// The upgrade on sale for a trophy owned trophyCount times, or null when it cannot be upgraded.
	/// </summary>
	public TrophyShopData GetDataFromTrophyRoom(int trophyID, int trophyCount)
	{
		return mTrophyShopList.Find(x => x.nTrophyID == trophyID && x.nTrophyCount == trophyCount);
	}
}
