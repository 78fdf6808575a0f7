/*
 * An achievement counter that adds one for each CheckProgress call and ignores the value passed.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Round : ArchiveType
{
	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}

	// one finished round
	public override void CheckProgress(float fValue=0)
	{
		AddProgressCount(1);
	}
}
