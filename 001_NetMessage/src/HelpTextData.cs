using System.Xml;
using UnityEngine;

/// <summary>
/// A text box that always shows on a help page.
/// </summary>
public class HelpTextData
{
	public int m_nPageIndex;
	public Vector2 m_vTextBox;
	public string m_sTextKey = string.Empty;

	public bool Parse(XmlElement kElement)
	{
		if (!int.TryParse(kElement.GetAttribute("Page_Index"), out m_nPageIndex))
			return false;
		gs.XMLUtil.ParseVector2(kElement.GetAttribute("Text_Box"), out m_vTextBox);
		m_sTextKey = kElement.GetAttribute("Text_Key");
		return true;
	}
}
