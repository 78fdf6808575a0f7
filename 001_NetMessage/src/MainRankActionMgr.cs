using UnityEngine;

/// <summary>
/// The lobby's ranking window: the tab shown, the window while it is open and its right board.
/// </summary>
public class MainRankActionMgr : Singleton<MainRankActionMgr>
{
	// In the order of the ranking window's tabs (UI_MainRankTopBtnSet); the lobby rank button
	// cycles through the first three. The guild ranking has no tab.
	public enum eState
	{
		MAIN_RANKING_PVP,
		MAIN_RANKING_TOUR,
		MAIN_RANKING_WR,
		MAIN_RANKING_GUILD_WAR,
		MAIN_RANKING_GUILD,
	}

	public eState mState = eState.MAIN_RANKING_PVP;
	public bool IsMainRank = false;
	public UI_MainRank m_UI_MainRank;
	public UI_RightBorder1 m_UI_RightBorder;
}
