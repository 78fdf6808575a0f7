/*
 * Counts one step when fValue equals the Value1 skill ID, except in free-round games. The default
 * fValue of -1 never matches an ID of 0.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Skill : ArchiveType
{
	int m_nSkillID = 0;

	public override bool Parse(XmlElement kElement)
	{
		m_nSkillID = System.Convert.ToInt32(kElement.GetAttribute("Value1"));

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=-1)
	{
		if(Singleton<RoomManager>.Instance.IsFreeRounding()) return;
		
		if (fValue == m_nSkillID)
			AddProgressCount(1);
	}
}
