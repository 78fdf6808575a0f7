/*
 * Counts one step when fValue equals the character grade enum named by "CHAR_" plus the
 * upper-cased Value1, so "s" is looked up as CHAR_S.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Grade : ArchiveType
{
	NetMessage.eCHAR_GRADE m_eGrade;

	public override bool Parse(XmlElement kElement)
	{
		string sStr = kElement.GetAttribute("Value1");
		sStr = sStr.ToUpper();
		gs.XMLUtil.StringToEnum<NetMessage.eCHAR_GRADE>("CHAR_" + sStr, ref m_eGrade);

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if (fValue == (int)m_eGrade) AddProgressCount(1);
	}
}
