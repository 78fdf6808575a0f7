/*
 * Holds one VersusGrade, either given directly or looked up from a ladder point.
 */
using UnityEngine;

public class PVPMatchResultEach
{
	private VersusGrade m_WinGrade;

	public PVPMatchResultEach(VersusGrade wingrade)
	{
		m_WinGrade = wingrade;
	}

	public PVPMatchResultEach(int ladderpoint )
	{

		VersusGrade grade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(ladderpoint);

		// If no grade is found, m_WinGrade stays null and WinGrade returns null.
		if (null == grade)
			return;

		m_WinGrade = grade;
	}

	public VersusGrade WinGrade
	{
		get { return m_WinGrade; }
	}

}
