/*
 * Counts one step when fValue equals the impact zone enum named "IZ_" plus the upper-cased Value1.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_Shot : ArchiveType
{
	gs.IMPACTZONE m_eShot;

	public override bool Parse(XmlElement kElement)
	{
		string sShot = kElement.GetAttribute("Value1");
		sShot = sShot.ToUpper();
		gs.XMLUtil.StringToEnum<gs.IMPACTZONE>("IZ_" + sShot, ref m_eShot);

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		// An active putt blocks counting, but a missing player instance does not.
		if (CPlayerManager.MyPlayerInstance() != null && 
			CPlayerManager.MyPlayerInstance().IsPutting()) return;

		if ((int)m_eShot == fValue) AddProgressCount(1);
	}
}
