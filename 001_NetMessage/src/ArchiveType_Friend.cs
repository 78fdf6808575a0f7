/*
 * Raises progress to the reported friend count fValue, truncated to an int, but never lowers it.
 * With progress at 5, a value of 7 sets 7 and a value of 3 is ignored.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Friend : ArchiveType
{
	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}
	
	public override void CheckProgress(float fValue=0)
	{
		int nCurFriendCount = (int)fValue; // f 인 이유 : Json type에 맞추어서 변환
		int nProgressCount = GetProgressCount();
		
		if (nCurFriendCount > nProgressCount)
		{
			SetProgressCount(nCurFriendCount);
			AddProgressCount(0);
		}
	}
}
