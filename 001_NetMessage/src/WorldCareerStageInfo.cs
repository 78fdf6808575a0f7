using System.Collections.Generic;

/// <summary>
/// One world-career stage of a group and level: its tournaments, its missions, its fee and AIs.
/// </summary>
public class WorldCareerStageInfo
{
    public int m_nStageIndex;
    public int m_nStageInfoIndex;
    public int m_nStageGroup;
    public int m_nStageLevel;
    public string m_strStageTitleKey = string.Empty;
    public string m_strStagePlayTypeKey = string.Empty;
    public gs.eFEE_TYPE m_FeeType;
    public int m_FeeCount;
    public int[] m_ArrayTournamentIndex = new int[WorldCareerManager.MAX_TOURNAMENT_INDEX_COUNT];
    public int[] m_ArrayWorldMissionIndex = new int[WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT];
    public List<int> m_ListAIPlayer = new List<int>();
}
