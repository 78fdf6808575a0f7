using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward popup after a round of a custom competition: the player's place and, for a team game,
/// whether the team won; the rewards are the competition's for that place.
/// </summary>
public class UI_CustomMatch_RoundRewardPopup : UIAutoLinkBase
{
	public Text m_TextTitle;
	public Text m_TextRank;
	public Text m_TextResult;

	private int m_nTournamentId;
	private gs.CUSTOMCONPETITION_SCALE m_eScale;

	public void Init(int tournamentId, string title, gs.CUSTOMCONPETITION_SCALE scale, int rank, bool win)
	{
		m_nTournamentId = tournamentId;
		m_eScale = scale;

		if (m_TextTitle != null)
			m_TextTitle.text = title;
		if (m_TextRank != null)
			m_TextRank.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), rank);
		if (m_TextResult != null)
			m_TextResult.text = Singleton<LocalizedMgr>.Instance.GetLocalText(win ? "strkey_WIN" : "strkey_LOSE");
	}

	public void OnClose()
	{
		UIManager.Instance.Pop(false);
	}
}
