/*
 * Counts one step only when fValue exactly equals the Value1 step. int.Parse throws if Value1 is
 * not an integer.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_GuildMission : ArchiveType
{
	private int mStep;

	public override bool Parse(XmlElement kElement)
	{
		mStep = int.Parse(kElement.GetAttribute("Value1"));

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if(fValue == mStep)
		{
			AddProgressCount(1);
		}
	}
}
