/*
 * Fills the ranking scroll view with the ranked entries of the team chosen by mTeam, read from
 * TeamEventManager's current team info.
 */
using NetMessage;
using gs;

public class TeamEventRankScrollView : InfinityScrollViewController {
	public eSLOT_TEAM mTeam;
	
	public override void AddChild ()
	{
		if( mTeam == eSLOT_TEAM.SLOT_TEAM_A )
		{
			// Reads exactly ten slots, so each rank array needs at least ten entries; slots with
			// rank 0 or below are left out of the list.
			for (int i = 0; i < 10; ++i)
			{
				NetMessage.TEAM_EVENT_MISSION_RANK team = Singleton<TeamEventManager>.Instance.mTeamEventTeamInfo.teamARank[i];
				if (team.rank > 0)
					m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, team); 
			}
		}
		else
		{
			for (int i = 0; i < 10; ++i)
			{
				NetMessage.TEAM_EVENT_MISSION_RANK team = Singleton<TeamEventManager>.Instance.mTeamEventTeamInfo.teamBRank[i];
				if (team.rank > 0)
					m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, team); 
			}
		}
	}
}
