/// <summary>
/// One reward slot of a hall-of-record rank: the kind and the amount (or item/icon id).
/// </summary>
public class RecordReward
{
    public HOLE_OF_FAME_REWARD_TYPE m_eRewardType = HOLE_OF_FAME_REWARD_TYPE.NONE;

    public int m_nRewardValue;
}
