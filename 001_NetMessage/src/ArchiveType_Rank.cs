/*
 * Tracks consecutive finishes at or better than the Value1 rank in MP games played in match or
 * world championship mode. A qualifying fValue adds one, and a worse one resets progress to zero.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// 타수 등수에 해당하면 진행도 +1
/// </summary>
public class ArchiveType_Rank : ArchiveType
{
	enum eRankType
	{
		eAll = 0,
	}

	eRankType m_eRankType;
	int m_nRank;

	public override bool Parse(XmlElement kElement)
	{
		m_nRank = System.Convert.ToInt32(kElement.GetAttribute("Value1"));

		string sStr = kElement.GetAttribute("Value2");
		// Value2 is prefixed with "e", so "All" selects eAll, the enum's only member.
		gs.XMLUtil.StringToEnum<eRankType>("e" + sStr, ref m_eRankType);

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if(Singleton<RoomManager>.Instance.CurTournament == null) return;

		// MP 만
		if (Singleton<RoomManager>.Instance.CurTournament.m_eGameType != gs.Tournament.GAME_TYPE.GAME_TYPE_MP)
			return;

		if (Singleton<RoomManager>.Instance.CurTournament.m_eGameMode != NetMessage.eGAME_MODE_.GAME_MATCH &&
			Singleton<RoomManager>.Instance.CurTournament.m_eGameMode != NetMessage.eGAME_MODE_.GAME_WORLDCHAMP)
			return;

		// Lower numbers are better. With m_nRank 3, a rank of 3 adds one and a rank of 4 resets.
		if (m_nRank < fValue)
		{
			SetProgressCount(0); // 갱신 횟수 초기화
			OnChangeProgressCount(); // 활성화 상태 초기값으로 돌림
		}
		else
			AddProgressCount(1);
	}
}
