/*
 * Holds one hall-of-fame entry: its record type, the owner's hub id and login, display names,
 * national code, a selection flag and a float record value.
 */
using UnityEngine;

public class HallOfFameRecord
{
    public bool m_bSelected = false;
    public string m_strNatinalCode = "A1";

    public NetMessage.eHOLE_OF_RECORD m_eRecordType;

    public long m_nHubUniqueId = 0;
    public string m_strLoginId;

    public string m_strRecordName;
    public string m_strDetailName;

    public float m_fRecord = 0f;

    /// <summary>
    /// Turns the entry into a placeholder. The record and hub id become 0, the login and record
    /// names come from localized text, and the national code resets to A1. The selection flag and
    /// detail name are left as they were.
    /// </summary>
    public void SetNoData(NetMessage.eHOLE_OF_RECORD aHOLE_OF_RECORD)
    {
        m_eRecordType = aHOLE_OF_RECORD;
        m_fRecord = 0f;
        m_nHubUniqueId = 0;
        m_strLoginId = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2107");        
        m_strRecordName = Singleton<HallOfFameManager>.Instance.GetRecordTypeName(aHOLE_OF_RECORD);
        m_strNatinalCode = "A1";
    }
}
