/*
 * Copies the clear percentage of the Value1 quest division into the progress count whenever it
 * changes. A value of 45.9 truncates to 45.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Division : ArchiveType
{
	int m_nDivisionIndex = -1;
	
	public override bool Parse(XmlElement kElement)
	{
		m_nDivisionIndex = System.Convert.ToInt32(kElement.GetAttribute("Value1"));

		return base.Parse(kElement);
	}
	
	public override void CheckProgress(float fValue=0)
	{
		int nCurDivisionProgress = (int)Singleton<QuestManager>.Instance.QuestPercentClear(m_nDivisionIndex);
		int nProgressCount = GetProgressCount();

		// A percentage of 0 is never written, so this check can't set progress back to zero.
		if(nCurDivisionProgress != 0 && nCurDivisionProgress != nProgressCount)
		{
			SetProgressCount(nCurDivisionProgress);
			AddProgressCount(0);
		}
	}
}
