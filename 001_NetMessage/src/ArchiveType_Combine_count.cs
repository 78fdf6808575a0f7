/*
 * Counts one step on every call. fValue is ignored, and Parse adds nothing to the base parsing.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Combine_Count : ArchiveType
{
	bool m_bSuccess;
	
	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}
	
	public override void CheckProgress(float fValue=0)
	{
        AddProgressCount(1);
	}
}
