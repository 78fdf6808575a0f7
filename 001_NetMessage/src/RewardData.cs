/// <summary>
/// One reward: its kind, value (an amount or an item id) and count.
/// </summary>
public class RewardData
{
    gs.eREWARD_TYPE m_eRewardType;
    int m_iRewardValue;
    int m_iRewardAmount;

    public RewardData(gs.eREWARD_TYPE type, int value, int amount)
    {
        m_eRewardType = type;
        m_iRewardValue = value;
        m_iRewardAmount = amount;
    }

    public gs.eREWARD_TYPE RewardType
    {
        get { return m_eRewardType; }
    }

    public int RewardValue
    {
        get { return m_iRewardValue; }
    }

    public int RewardAmount
    {
        get { return m_iRewardAmount; }
    }
}
