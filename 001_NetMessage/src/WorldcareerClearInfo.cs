/// <summary>
/// The clear state of the missions of one world-career stage: the level each mission was cleared
/// at (0 = not cleared) and whether its reward waits to be taken.
/// </summary>
public class WorldcareerClearInfo
{
    public int[] m_nClear = new int[WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT];
    public int[] m_nReserveReward = new int[WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT];

    public void SetStageClear(int nMissionSlot, int nLevel)
    {
        m_nClear[nMissionSlot] = nLevel;
    }
}
