/*
 * Counts one step when fValue is at most the Value1 ranking. That ranking is parsed as a float
 * with invariant culture, so "0.5" reads the same in every locale.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class ArchiveType_WorldTop : ArchiveType
{
	private float mRanking;

	public override bool Parse(XmlElement kElement)
	{
		mRanking = float.Parse(kElement.GetAttribute("Value1"), CultureInfo.InvariantCulture);

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if(fValue <= mRanking)
		{
			AddProgressCount(1);
		}
	}
}
