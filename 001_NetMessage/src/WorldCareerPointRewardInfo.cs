/// <summary>
/// The reward for a band of world (fame) points.
/// </summary>
public class WorldCareerPointRewardInfo
{
    public int m_nPointRewardIndex;
    public int m_nPointMin;
    public int m_nPointMax;
    public NetMessage.eQUEST_REWARD m_eRewardType;
    public int m_nRewardCount;
    public int m_nRewardValue;
}
