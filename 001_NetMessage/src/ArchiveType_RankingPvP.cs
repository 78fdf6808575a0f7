/*
 * Counts one step when the reported ranking fValue is at most Value1. Against a limit of 5, a
 * ranking of 3 counts and 6 does not.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_RankingPvP : ArchiveType
{
	private int mRanking;

	public override bool Parse(XmlElement kElement)
	{
		mRanking = int.Parse(kElement.GetAttribute("Value1"));

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if (fValue <= mRanking)
		{
			AddProgressCount(1);
		}
	}
}
