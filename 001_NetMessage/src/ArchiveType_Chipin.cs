/*
 * Counts one step each time the reported distance fValue meets or exceeds the Value1 threshold, so
 * 12.5 counts against 12.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Chipin : ArchiveType
{
	private int m_nDist;

	public override bool Parse(XmlElement kElement)
	{
		m_nDist = System.Convert.ToInt32(kElement.GetAttribute("Value1"));

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if(fValue >= m_nDist) AddProgressCount(1);
	}
}
