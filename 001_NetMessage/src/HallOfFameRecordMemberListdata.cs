/// <summary>
/// Holds one ranked entry of a hall-of-record type. SetNoData fills it as a placeholder and SetData
/// fills it from a server HALL_OF_RECORD_MEMBER. Both methods take the record name from
/// HallOfFameManager, using the record type.
/// </summary>
public class HallOfFameRecordMemberListdata
{
	public bool m_bSelected;

	public NetMessage.eHALL_OF_RECORD m_eRecordType;

	public long m_nHubUniqueId;

	public string m_strLoginId;

	public int m_iLV;

	public NetMessage.eCHAR_GRADE m_eGrade;

	public string m_strNatinalCode = "A1";

	public string m_strRecordName;

	public string m_strDetailName;

	public float m_fRecord;

	public int m_nIconId;

	public int m_iRank;

	/// <summary>
	/// Turns the entry into an empty placeholder with rank, record, id and icon all zero and a
	/// localized login text. m_iLV, m_eGrade, m_strDetailName and m_bSelected keep whatever values
	/// they held before.
	/// </summary>
	public void SetNoData(NetMessage.eHALL_OF_RECORD aHOLE_OF_RECORD)
	{
		m_eRecordType = aHOLE_OF_RECORD;
		m_fRecord = 0f;
		m_nHubUniqueId = 0L;
		m_strLoginId = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2107", false);
		m_strRecordName = Singleton<HallOfFameManager>.Instance.GetRecordTypeName(aHOLE_OF_RECORD);
		m_strNatinalCode = "A1";
		m_nIconId = 0;
		m_iRank = 0;
	}

	public void SetData(NetMessage.HALL_OF_RECORD_MEMBER memberInfo)
	{
		// A null member leaves every field unchanged.
		if (memberInfo != null)
		{
			m_eRecordType = (NetMessage.eHALL_OF_RECORD)memberInfo.recordData.recordType;
			m_nHubUniqueId = memberInfo.rankUserData.uId;
			m_strLoginId = CUtilPlugin.Instance.MakeString(memberInfo.rankUserData.loginId);
			m_iLV = memberInfo.rankUserData.level;
			m_eGrade = (NetMessage.eCHAR_GRADE)memberInfo.rankUserData.grade;
			m_strNatinalCode = "A1";
			m_nIconId = memberInfo.rankUserData.iconId;
			// This runs after m_eRecordType is assigned above, so the name matches the server's
			// record type.
			m_strRecordName = Singleton<HallOfFameManager>.Instance.GetRecordTypeName(m_eRecordType);
			m_iRank = memberInfo.recordData.rank;
			m_fRecord = memberInfo.recordData.record;
		}
	}
}
