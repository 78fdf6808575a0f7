/// <summary>
/// An item of a fame-point reward list.
/// </summary>
public class PointRewardListInfo
{
    public int m_nPointRewardIndex;
    public int m_nItemID;
    public int m_nItemCount;
    public string m_strNameKey = string.Empty;
    public NetMessage.eQUEST_REWARD m_eRewardType;
}
