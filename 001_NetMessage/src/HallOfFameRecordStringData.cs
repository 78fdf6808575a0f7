/// <summary>
/// Display strings for one record type: record, detail and mode names, plus unit settings.
/// </summary>
public class HallOfFameRecordStringData
{
	public int m_iIndex;

	public NetMessage.eHALL_OF_RECORD m_eRecordType;

	public string m_strRecordName;

	public string m_strDetailName;

	public string m_strModeName;

	public bool m_bActiveUnit;

	public HALLOFFAME_RECORD_UNIT m_eUnit;
}
