using UnityEngine;
using System.Xml;

/// <summary>
/// Adds fValue, truncated toward zero, to progress on each call. A negative value is passed through
/// as it is.
/// </summary>
public class ArchiveType_TourPoint : ArchiveType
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
