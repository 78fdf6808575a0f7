/*
 * Syncs the progress count to free-round star totals. It uses all courses when Value1 is "All",
 * and otherwise the course whose index Value1 gives.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_FreeroundStar : ArchiveType
{
	/// <summary>
	/// -1 marks the all-courses case. Any text other than exactly "All" replaces it with a parsed
	/// index.
	/// </summary>
	int m_nFreeroundIndex = -1; // ALL
	
	public override bool Parse(XmlElement kElement)
	{
		string sStr = kElement.GetAttribute("Value1");

		if(sStr != "All")
			m_nFreeroundIndex = System.Convert.ToInt32(sStr);

		return base.Parse(kElement);
	}
	
	public override void CheckProgress(float fValue=0)
	{
		int nCurStarCount = 0;

		if(m_nFreeroundIndex == -1)
			nCurStarCount = Singleton<FreeRounding>.Instance.GetCurTotalStarCount();
		else
			nCurStarCount = Singleton<FreeRounding>.Instance.GetCurCourseTotalStarCount(m_nFreeroundIndex);

		int nProgressCount = GetProgressCount();

		// Progress is written whenever the total differs, so a lower star total also lowers
		// progress.
		if (nCurStarCount != nProgressCount)
		{
			SetProgressCount(nCurStarCount);
			AddProgressCount(0);
		}
	}
}
