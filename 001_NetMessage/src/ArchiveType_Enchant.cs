/*
 * Counts one step on every enchant report. fValue is not read, and Parse only defers to the base
 * class.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Enchant : ArchiveType
{
	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		AddProgressCount(1);

		if(m_nProgressCount == 1) 
		{
			// First_Enchant_Lv
			string str_key = string.Format("First_Enchant_Lv{0}", Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
		}
	}
}
