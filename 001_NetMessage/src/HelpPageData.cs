using System.Xml;

/// <summary>
/// One page of a help menu: its picture and the language it is for (Korean_KorRep: every
/// language).
/// </summary>
public class HelpPageData
{
	public int m_nIndex;
	public HelpStruct.HELP_BTN_INDEX m_eMenu = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MAX;
	public string m_sImgName = string.Empty;
	public NetMessage.eLANGUAGE_CODE m_eLanguage = NetMessage.eLANGUAGE_CODE.Korean_KorRep;

	public bool Parse(XmlElement kElement)
	{
		if (!int.TryParse(kElement.GetAttribute("Page_Index"), out m_nIndex))
			return false;
		if (!gs.XMLUtil.StringToEnum<HelpStruct.HELP_BTN_INDEX>("eHELP_BTN_INDEX_" + kElement.GetAttribute("Menu").ToUpper(), ref m_eMenu))
			return false;
		m_sImgName = kElement.GetAttribute("Image");
		string strLanguage = kElement.GetAttribute("Language");
		if (!string.IsNullOrEmpty(strLanguage))
			gs.XMLUtil.StringToEnum<NetMessage.eLANGUAGE_CODE>(strLanguage, ref m_eLanguage);
		return true;
	}
}
