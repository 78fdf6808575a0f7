/*
 * Counts one step when fValue equals the Value1 score. Holes finished in a single shot are
 * skipped, so they never count here.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_HoleOut : ArchiveType
{
	private int m_nScore;

	public override bool Parse(XmlElement kElement)
	{
		m_nScore = System.Convert.ToInt32(kElement.GetAttribute("Value1"));

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if(Singleton<ArchiveManager>.Instance.m_HoleResultData.shot == 1) return;

		if(m_nScore == fValue) AddProgressCount(1);
	}
}
