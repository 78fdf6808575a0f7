/*
 * Adds fValue, truncated toward zero, to progress on each call, so 2.9 adds 2.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_GP : ArchiveType
{
	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}
	
	public override void CheckProgress(float fValue=0)
	{
		AddProgressCount((int)fValue);
	}
}
