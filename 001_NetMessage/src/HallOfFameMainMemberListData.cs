/// <summary>
/// Holds one hall-of-fame member row with date, id, login, level, grade, icon and selection.
/// </summary>
public class HallOfFameMainMemberListData
{
	public NetMessage.DBTIMESTAMP m_YYMMDD;

	public long m_nHubUniqueId;

	public string m_strLoginID = string.Empty;

	public int m_nLevel;

	public NetMessage.eCHAR_GRADE m_eGrade;

	public string m_strNatinalCode = "A1";

	public int m_nIconID;

	public bool m_bSelected;
}
