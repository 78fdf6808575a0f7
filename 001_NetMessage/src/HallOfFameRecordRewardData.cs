/// <summary>
/// Reward entry for one record type, with a fixed three-element RecordReward array.
/// </summary>
public class HallOfFameRecordRewardData
{
	public int m_iIndex;

	public NetMessage.eHALL_OF_RECORD m_eRecordType;

	public RecordReward[] m_ArryRecordReward = new RecordReward[3];
}
