using System.Xml;

/// <summary>
/// One help menu: its kind, its title and whether it is new (marked until opened).
/// </summary>
public class HelpMenuData
{
	public HelpStruct.HELP_BTN_INDEX m_eIndex = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MAX;
	public string m_sTitleKey = string.Empty;
	public bool m_bNew;

	public bool Parse(XmlElement kElement)
	{
		if (!gs.XMLUtil.StringToEnum<HelpStruct.HELP_BTN_INDEX>("eHELP_BTN_INDEX_" + kElement.GetAttribute("Menu").ToUpper(), ref m_eIndex))
			return false;
		m_sTitleKey = kElement.GetAttribute("Title_Key");
		m_bNew = gs.XMLUtil.ParseBool(kElement.GetAttribute("New"));
		return true;
	}
}
