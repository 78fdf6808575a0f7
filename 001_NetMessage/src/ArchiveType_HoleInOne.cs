/*
 * Counts one step when fValue exactly equals the integer score read from Value1, with no check of
 * the shot count.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_HoleInOne : ArchiveType
{
	private int m_nScore;

	public override bool Parse(XmlElement kElement)
	{
		m_nScore = System.Convert.ToInt32(kElement.GetAttribute("Value1"));

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if(m_nScore == fValue) AddProgressCount(1);
	}
}
