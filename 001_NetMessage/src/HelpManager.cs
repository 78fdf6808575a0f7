/*
 * Reads the help script once, from the constructor, into four lookups: menus by kind, pages by
 * menu, and hint buttons and text boxes by page index. A screen goes from a menu to its pages,
 * then from each page's index to that page's buttons and texts. The opened menus are a set that
 * mirrors PlayerPrefs, with one int key per menu. The set is read on the first new-mark query and
 * written through to PlayerPrefs each time a menu is opened.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The help menus of GAMEDATA/HelpScript: their pages and the hint buttons and texts of each page;
/// which menus the player has opened (kept on the device, for the new marks); the help window that
/// is open and the help of the screen shown (CurrHelpBtn).
/// </summary>
public class HelpManager : Singleton<HelpManager>
{
	public UI_HelpImgMain m_pHelpImgMain = null;

	/// <summary>
	/// MAX is the start value, so no screen's help is current until something sets this.
	/// </summary>
	public HelpStruct.HELP_BTN_INDEX CurrHelpBtn = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MAX;

	private Dictionary<HelpStruct.HELP_BTN_INDEX, HelpMenuData> m_dicMenuData = new Dictionary<HelpStruct.HELP_BTN_INDEX, HelpMenuData>();
	private Dictionary<HelpStruct.HELP_BTN_INDEX, List<HelpPageData>> m_dicPageData = new Dictionary<HelpStruct.HELP_BTN_INDEX, List<HelpPageData>>();
	private Dictionary<int, List<HelpBtnData>> m_dicBtnData = new Dictionary<int, List<HelpBtnData>>();
	private Dictionary<int, List<HelpTextData>> m_dicTextData = new Dictionary<int, List<HelpTextData>>();

	/// <summary>
	/// Loading fills this only for menus in the script; SetHelpOpenData can add any index.
	/// </summary>
	private HashSet<HelpStruct.HELP_BTN_INDEX> m_setOpened = new HashSet<HelpStruct.HELP_BTN_INDEX>();
	private bool m_bOpenDataLoaded = false;

	private const string HELP_OPEN_KEY = "HelpOpen_";
	private const string MISC_NEW_MARK_KEY = "MiscNewMark_";

	public HelpManager()
	{
		// Because the constructor parses, the instance holds its data from the start; a missing
		// file leaves all four lookups empty, so every getter returns null.
		Parse("GAMEDATA/HelpScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc kXMLDoc = new XMLDoc(strFile, false);
		if (kXMLDoc.FileNotFount)
			return false;

		foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Help_Menu_Set/Help_Menu_Info"))
		{
			HelpMenuData kData = new HelpMenuData();
			// An entry that fails to parse is dropped, and so is one whose kind is already held,
			// so the first entry of each kind wins.
			if (kData.Parse(node as XmlElement) && !m_dicMenuData.ContainsKey(kData.m_eIndex))
				m_dicMenuData.Add(kData.m_eIndex, kData);
		}

		foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Help_Page_Set/Help_Page_Info"))
		{
			HelpPageData kData = new HelpPageData();
			if (!kData.Parse(node as XmlElement))
				continue;
			// Pages stay in file order within each menu; they are not sorted by page index.
			if (!m_dicPageData.ContainsKey(kData.m_eMenu))
				m_dicPageData.Add(kData.m_eMenu, new List<HelpPageData>());
			m_dicPageData[kData.m_eMenu].Add(kData);
		}

		foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Help_Btn_Set/Help_Btn_Info"))
		{
			HelpBtnData kData = new HelpBtnData();
			if (!kData.Parse(node as XmlElement))
				continue;
			if (!m_dicBtnData.ContainsKey(kData.m_nPageIndex))
				m_dicBtnData.Add(kData.m_nPageIndex, new List<HelpBtnData>());
			m_dicBtnData[kData.m_nPageIndex].Add(kData);
		}

		foreach (XmlNode node in kXMLDoc.SelectNodes("/db/Help_Text_Set/Help_Text_Info"))
		{
			HelpTextData kData = new HelpTextData();
			if (!kData.Parse(node as XmlElement))
				continue;
			if (!m_dicTextData.ContainsKey(kData.m_nPageIndex))
				m_dicTextData.Add(kData.m_nPageIndex, new List<HelpTextData>());
			m_dicTextData[kData.m_nPageIndex].Add(kData);
		}
		// Parse never clears, so a second call appends every page, button and text again; only
		// menus skip kinds they already hold.
		return true;
	}

	public HelpMenuData GetHelpMenuData(HelpStruct.HELP_BTN_INDEX index)
	{
		HelpMenuData kData;
		// TryGetValue leaves null for an absent key, so this and the three getters below return
		// null instead of throwing.
		m_dicMenuData.TryGetValue(index, out kData);
		return kData;
	}

	public HelpMenuData GetMileageData()
	{
		return GetHelpMenuData(HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MILEAGE);
	}

	public List<HelpPageData> GetPageData(HelpStruct.HELP_BTN_INDEX index)
	{
		List<HelpPageData> listData;
		m_dicPageData.TryGetValue(index, out listData);
		return listData;
	}

	public List<HelpBtnData> GetBtnData(int pageIndex)
	{
		List<HelpBtnData> listData;
		m_dicBtnData.TryGetValue(pageIndex, out listData);
		return listData;
	}

	public List<HelpTextData> GetTextData(int pageIndex)
	{
		List<HelpTextData> listData;
		m_dicTextData.TryGetValue(pageIndex, out listData);
		return listData;
	}

	#region New marks
	public bool IsHelpOpenDataLoaded()
	{
		return m_bOpenDataLoaded;
	}

	public void LoadHelpOpenData()
	{
		m_setOpened.Clear();
		foreach (HelpStruct.HELP_BTN_INDEX index in m_dicMenuData.Keys)
		{
			// Concatenating an enum uses its name, so the key looks like
			// "HelpOpen_eHELP_BTN_INDEX_GUILD"; any nonzero value counts as opened.
			if (PlayerPrefs.GetInt(HELP_OPEN_KEY + index, 0) != 0)
				m_setOpened.Add(index);
		}
		m_bOpenDataLoaded = true;
	}

	/// <summary>
	/// True while a menu marked new has not been opened.
	/// </summary>
	public bool IsExistNewHelpOpenData()
	{
		// Lazy load: the first query reads PlayerPrefs; later queries use the set.
		if (!m_bOpenDataLoaded)
			LoadHelpOpenData();
		foreach (HelpMenuData kData in m_dicMenuData.Values)
		{
			// A menu not marked New never counts, whether it was opened or not.
			if (kData.m_bNew && !m_setOpened.Contains(kData.m_eIndex))
				return true;
		}
		return false;
	}

	public void SetHelpOpenData(HelpStruct.HELP_BTN_INDEX index)
	{
		// The loaded flag is not set here, so if nothing is loaded yet the next query reloads from
		// PlayerPrefs, which already holds this key.
		m_setOpened.Add(index);
		PlayerPrefs.SetInt(HELP_OPEN_KEY + index, 1);
		// Save writes to disk at once, so the mark survives the app quitting.
		PlayerPrefs.Save();
	}


	/// <summary>
	/// A new mark of another screen, seen once.
	/// </summary>
	public void SaveMiscNewMarkData(string strKey)
	{
		// The prefix differs from HELP_OPEN_KEY, so a key written here can never equal a menu's
		// opened key.
		PlayerPrefs.SetInt(MISC_NEW_MARK_KEY + strKey, 1);
		PlayerPrefs.Save();
	}

	#endregion
}
