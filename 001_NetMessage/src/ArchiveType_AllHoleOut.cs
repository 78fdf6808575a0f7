/*
 * Counts one step when the player reaches the hole array index set in Value2 after scoring at most
 * Value1 on every earlier hole that has a result. The check stops if the player's data is missing
 * on any of those holes.
 */
using UnityEngine;
using System.Xml;

public class ArchiveType_AllHoleOut : ArchiveType
{
	private int m_nScore;
	private int m_nHole;

	public override bool Parse(XmlElement kElement)
	{
		m_nScore = System.Convert.ToInt32(kElement.GetAttribute("Value1"));
		m_nHole = System.Convert.ToInt32(kElement.GetAttribute("Value2"));

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if (Singleton<ArchiveManager>.Instance.m_GameResultData == null) return;
		if (Singleton<RoomManager>.Instance.CurTournament == null) return;

		int nIndex = Singleton<RoomManager>.Instance.GetHoleArrayIndex();

		if(nIndex != m_nHole) return;

		// Hole 0 ~ nIndex
		for (int i = 0; i < nIndex; i++)
		{
			// Hole indexes are offset by startHoleIndex. With start 9 and index 3, holes 9, 10 and
			// 11 are checked, but the current hole is not.
			HoleResult hole_result = Singleton<GameHistoryManager>.Instance.GetHoleResult(i + Singleton<RoomManager>.Instance.RoomInfo.startHoleIndex);
			if (hole_result != null)
			{
				HoleResultData kData = hole_result.FindDataByloginID(Singleton<RoomManager>.Instance.MyPlayer.LoginID);

				if (kData == null) return;

				if (m_nScore < kData.score) return;
			}
		}

		AddProgressCount(1);
	}
}
