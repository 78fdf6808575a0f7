using UnityEngine;

/// <summary>
/// A stage of a world career on the world map: its number, the tournament played there and where
/// it lies on the map. It is complete when its main mission is cleared.
/// </summary>
public class WorldCareerStage
{
    private int m_iIndexID;
    private Tournament m_kTournament;
    public Vector2 m_vecWorldPosition = Vector2.one;

    public WorldCareerStage(int iIndexID, Tournament kTournament, Vector2 vecWorldPosition)
    {
        m_iIndexID = iIndexID;
        m_kTournament = kTournament;
        m_vecWorldPosition = vecWorldPosition;
    }

    public int IndexID
    {
        get { return m_iIndexID; }
    }

    public Tournament GetTournament()
    {
        return m_kTournament;
    }

    public void SetTournamentActive(bool bActive)
    {
        if (m_kTournament != null)
            m_kTournament.m_bActive = bActive;
    }

    public bool CheckComplete()
    {
        WorldcareerClearInfo[] arrClear = Singleton<WorldCareerManager>.Instance.m_ArrayWorldCareerClearInfo;
        if (m_iIndexID < 1 || m_iIndexID > arrClear.Length)
            return false;
        return arrClear[m_iIndexID - 1].m_nClear[WorldCareerManager.MAIN_MISSION_INDEX] > 0;
    }
}
