/*
 * Counts one step when fValue equals the item code taken from Value1. Club is 1, ClubBag is 2, and
 * any other text, including empty, maps to 3.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_GetItem : ArchiveType
{
	private int mItemType;

	public override bool Parse(XmlElement kElement)
	{
		string sStr = kElement.GetAttribute("Value1");

		if(sStr == "Club")
		{
			mItemType = 1;
		}
		else if(sStr == "ClubBag")
		{
			mItemType = 2;
		}
		else // ball
		{
			mItemType = 3;
		}

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if (mItemType == fValue)
			AddProgressCount(1);
	}
}
