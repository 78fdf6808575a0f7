/*
 * Counts one step when the reported outcome matches Value1. The exact text "Success" expects
 * fValue 1, and any other text expects fValue 0.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Compose : ArchiveType
{
	bool m_bSuccess;

	public override bool Parse(XmlElement kElement)
	{
		m_bSuccess = (kElement.GetAttribute("Value1") == "Success") ? true : false;

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		// 성공 : 1, 실패 : 0
		if (((m_bSuccess && fValue == 1) || (!m_bSuccess && fValue == 0)))
			AddProgressCount(1);
	}
}
