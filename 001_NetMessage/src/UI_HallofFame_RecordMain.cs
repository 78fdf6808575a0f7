/*
 * Shows one week's hall-of-record ranking for one record kind. Init sets the hall-of-fame
 * manager's state to RECORD and clears its models, reads the week, and draws the list the manager
 * already keeps through Reflesh. It then asks the server for that week's list of the kind and,
 * when the manager says one is due, for the record reward. OnReflesh redraws from the manager's
 * kept data. The next and previous buttons move m_eRecordType round the enum, wrapping at its
 * ends, and run Init again.
 */
using System.Collections.Generic;
using UnityEngine;

#region Exception
/// <summary>
/// Record tab: this week's holders of one record kind and the player's own value, with buttons to
/// step through the kinds. The week's record reward is asked for once a week when the tab opens.
/// </summary>
public class UI_HallofFame_RecordMain : UIBase
{
    #region Data
    public UIText m_txtTitle;
    public UIText m_txtDetail;
    public UIText m_txtMyRecord;
    public UIText m_txtEmpty;
    public UIText[] m_txtRecord = new UIText[MAX_ROW];

    private const int MAX_ROW = 10;
    /// <summary>
    /// The kind shown; an Init call whose argument is out of range leaves it as it is.
    /// </summary>
    private NetMessage.eHALL_OF_RECORD m_eRecordType = NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX_CHIP_IN;
    private int m_nWeek = 0;
    #endregion

    #region Init
    /// <summary>
    /// The default HALL_OF_RECORD_MAX fails the range test below, so a call with no argument keeps
    /// the current kind.
    /// </summary>
    public void Init(NetMessage.eHALL_OF_RECORD recordType = NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX)
    {
        Singleton<HallOfFameManager>.Instance.m_HallOfFameState = HallOfFameState.RECORD;
        Singleton<HallOfFameManager>.Instance.DelModels();

        if (recordType > NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_NONE && recordType < NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX)
            m_eRecordType = recordType;
        m_nWeek = Singleton<HallOfFameManager>.Instance.GetRecordWeek();

        // Drawn before the request so the manager's kept list shows at once; the screen is only as
        // fresh as that copy.
        Reflesh();
        Singleton<CNetwork>.Instance.GAME_REQ_HALL_OF_RECORD_INFO(m_nWeek, m_eRecordType);

        if (Singleton<HallOfFameManager>.Instance.IsNeedRecordReward())
            Singleton<CNetwork>.Instance.GAME_REQ_HALL_OF_RECORD_REWARD();
    }

    /// <summary>
    /// Shows the kept list of the selected kind and week.
    /// </summary>
    public void Reflesh()
    {
        HallOfFameManager kManager = Singleton<HallOfFameManager>.Instance;
        HallOfFameRecordStringData kString = kManager.GetRecordStringData(m_eRecordType);

        m_txtTitle.text = kManager.GetRecordTypeName(m_eRecordType);
        m_txtDetail.text = kString != null ? Singleton<LocalizedMgr>.Instance.GetLocalText(kString.m_strDetailName) : string.Empty;

        List<HallOfFameRecordMemberListdata> listData = kManager.GetHallOfRecordData(m_eRecordType, m_nWeek);
        // A null list counts as empty: the empty text shows and every row hides.
        int nCount = listData != null ? listData.Count : 0;
        m_txtEmpty.gameObject.SetActive(nCount == 0);
        for (int i = 0; i < m_txtRecord.Length; i++)
        {
            if (m_txtRecord[i] == null)
                continue;
            if (i < nCount)
            {
                HallOfFameRecordMemberListdata kData = listData[i];
                m_txtRecord[i].gameObject.SetActive(true);
                m_txtRecord[i].text = string.Format("{0}. {1} {2}", kData.m_iRank, kData.m_strLoginId, GetRecordString(kData.m_fRecord));
            }
            else
            {
                m_txtRecord[i].gameObject.SetActive(false);
            }
        }
        // The player's own value is read from recordData using the kind's enum value as the index.
        m_txtMyRecord.text = GetRecordString(kManager.m_MyHoleOfRecord.recordData[(int)m_eRecordType]);
    }

    private string GetRecordString(float fRecord)
    {
        // Distance kinds go through the unit manager and print with one decimal, so a converted
        // 231.46 shows as 231.5 followed by the unit string; other kinds print the float as it is.
        if (Singleton<HallOfFameManager>.Instance.IsGetRecordStringUnit(m_eRecordType))
        {
            return string.Format("{0:F1}{1}", Singleton<CUnitManager>.Instance.GetDistanceValue(fRecord), Singleton<CUnitManager>.Instance.GetDistanceUnitString());
        }
        return string.Format("{0}", fRecord);
    }
    #endregion

    #region UIBase
    public override void OnReflesh()
    {
        Reflesh();
        base.OnReflesh();
    }
    #endregion

    #region Logic
    public void OnNextRecord()
    {
        // Past the last kind it wraps to HALL_OF_RECORD_MAX_CHIP_IN; OnPrevRecord wraps below the
        // first kind to MAX - 1.
        m_eRecordType++;
        if (m_eRecordType >= NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX)
            m_eRecordType = NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX_CHIP_IN;
        Init(m_eRecordType);
    }

    public void OnPrevRecord()
    {
        m_eRecordType--;
        if (m_eRecordType <= NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_NONE)
            m_eRecordType = NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX - 1;
        Init(m_eRecordType);
    }
    #endregion
}
#endregion
