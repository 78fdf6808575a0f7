using System.Xml;
using UnityEngine;

/// <summary>
/// A hint button on a help page: where it sits, and the text it opens beside it.
/// </summary>
public class HelpBtnData
{
	public int m_nPageIndex;
	public Vector2 m_vEventPos;
	public string m_sTextKey = string.Empty;

	public bool Parse(XmlElement kElement)
	{
		if (!int.TryParse(kElement.GetAttribute("Page_Index"), out m_nPageIndex))
			return false;
		gs.XMLUtil.ParseVector2(kElement.GetAttribute("Event_Pos"), out m_vEventPos);
		m_sTextKey = kElement.GetAttribute("Text_Key");
		return true;
	}
}
