/// <summary>
/// A world-career mission: its kind (CHECK_&lt;kind&gt;_MISSION checks it), its value, and per level
/// the count that clears it, its reward and the world points it gives.
/// </summary>
public class WorldCareerMissionInfo
{
    public int m_nWorldMissionIndex;
    public int m_nMissionValue;
    public string m_strMissionStringKey = string.Empty;
    public eWORLD_CAREER_MISSION_TYPE m_eMissionType;
    public float[] m_nArrayMissionClearConditionCount = new float[WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT];
    public NetMessage.eQUEST_REWARD[] m_nArrayMissionRewardType = new NetMessage.eQUEST_REWARD[WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT];
    public int[] m_nArrayMissionRewardCount = new int[WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT];
    public int[] m_nArrayMissionRewardValue = new int[WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT];
    public int[] m_nArrayMissionClearRewardPoint = new int[WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT];
}
