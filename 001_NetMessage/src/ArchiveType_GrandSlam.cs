/*
 * Counts one step once birdie, eagle, albatross and hole-in-one have each been seen since the last
 * InitValue. The flags persist, so every later call also counts until InitValue clears them.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_GrandSlam : ArchiveType
{
	private bool m_bBirdie;
	private bool m_bEagle;
	private bool m_bAlbatross;
	private bool m_bHoleInOne;

	public override bool Parse(XmlElement kElement)
	{
		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		// A hole finished in one shot sets only the hole-in-one flag. On that call fValue is not
		// checked.
		if(Singleton<ArchiveManager>.Instance.m_HoleResultData.shot == 1)
		{
			m_bHoleInOne = true;
		}
		else
		{
			if(fValue == -1) m_bBirdie = true;
			else if(fValue == -2) m_bEagle = true;
			else if(fValue == -3) m_bAlbatross = true;
		}

		if(m_bBirdie && m_bEagle && m_bAlbatross && m_bHoleInOne)
		{
			AddProgressCount(1);
		}
	}

	public override void InitValue()
	{
		m_bBirdie = false;
		m_bEagle = false;
		m_bAlbatross = false;
		m_bHoleInOne = false;
	}
}
