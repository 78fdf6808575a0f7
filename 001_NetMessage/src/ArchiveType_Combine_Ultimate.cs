/*
 * Counts one step when fValue, floored to an item rank, is 5 or higher. A value of 5.7 floors to 5
 * and counts, while 4.9 does not.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Combine_Ultimate : ArchiveType
{
	bool m_bSuccess;
	
	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}
	
	public override void CheckProgress(float fValue=0)
	{
        NetMessage.eITEM_RANK eRankValue = (NetMessage.eITEM_RANK)Mathf.FloorToInt(fValue);

        if ((int)eRankValue >= 5)
            AddProgressCount(1);
    }
}
