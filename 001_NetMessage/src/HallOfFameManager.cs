/*
 * Loads the hall-of-fame settings from the HallOfFameScript XML when the manager is constructed.
 * It then holds the fame and record lists that answers fill in, and asks the old GUI panels or the
 * uGUI screen to redraw. Record months are kept as yyyymm integers and weeks as yyyyww, both taken
 * from the current time shifted by a test offset in minutes. Weekly record lists are cached per
 * record type, and the last week whose reward was shown is kept in PlayerPrefs. The model methods
 * show or clear the selected holder's avatar and club.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The hall of fame (members who cleared the fame conditions) and the hall of record (monthly and
/// weekly record holders): the lists the server sent, the selected row, the months shown, and the
/// fame conditions, record names and record rewards of GAMEDATA/HallOfFameScript.
/// </summary>
public class HallOfFameManager : Singleton<HallOfFameManager>
{
    public HallOfFameState m_HallOfFameState = HallOfFameState.NONE;

    // hall of fame
    public int m_HallOfFameMainReqSequence = 0;
    /// <summary>
    /// Zeroed by InitHallOfFameMainData, which also clears the list and selection below.
    /// </summary>
    public int m_HallOfFameMainTotalCount = 0;
    public List<HallOfFameMainMemberListData> m_ListHallOfFameMainMemberListdata = new List<HallOfFameMainMemberListData>();
    /// <summary>
    /// Both the init and delete methods clear this selection together with the list.
    /// </summary>
    public HallOfFameMainMemberListData m_SelectedHallOfFameMain = null;
    // the player's own count per fame condition, indexed by eHOLE_OF_FAME (the condition popup's
    // kinds follow HOLE_OF_FAME_MAX)
    public int[] m_HallOfFameClearData = new int[FAME_TYPE_COUNT];
    // the condition of each fame type, indexed by eHOLE_OF_FAME
    public List<HallOfFameMainClearData> m_ListHallOfFameMainData = new List<HallOfFameMainClearData>();

    // hall of record
    public List<HallOfFameRecord> m_ListHallOfFameRecord = new List<HallOfFameRecord>();
    /// <summary>
    /// Replaced, not appended to, by SetHallOfRecordData, so it holds the most recently received
    /// list of whatever record type came last.
    /// </summary>
    public List<HallOfFameRecordMemberListdata> m_ListHallOfFameRecordMemberListdata = new List<HallOfFameRecordMemberListdata>();
    public HallOfFameRecordMemberListdata m_SelectedHallOfFameRecord = null;
    public NetMessage.HOLE_OF_RECORD m_MyHoleOfRecord = new NetMessage.HOLE_OF_RECORD();
    /// <summary>
    /// Set to true by SetHallOfRecordData once any record answer has been kept.
    /// </summary>
    public bool m_bMyRecordDataLoadEnd = false;
    public List<NetMessage.HALL_OF_RECORD_DATA> m_ListHallOfFameRecordInfoDatas = new List<NetMessage.HALL_OF_RECORD_DATA>();
    /// <summary>
    /// One data set per record type, created on the first answer for that type.
    /// </summary>
    public Dictionary<NetMessage.eHALL_OF_RECORD, HallOfFameRecordDataSet> m_DicHallOfFameRecordDataSet = new Dictionary<NetMessage.eHALL_OF_RECORD, HallOfFameRecordDataSet>();

    // months as yyyymm
    public int m_nNowRecordMonth = 0;
    /// <summary>
    /// Set to the current month by InitHallOfFameRecordData when it is 0 or later than the current
    /// month.
    /// </summary>
    public int m_nSelectedRecordMonth = 0;
    public string m_YYYY = string.Empty;
    public string m_MM = string.Empty;

    /// <summary>
    /// Both lists are cleared and refilled by Parse from the record sections of the script.
    /// </summary>
    private List<HallOfFameRecordStringData> m_ListRecordStringData = new List<HallOfFameRecordStringData>();
    private List<HallOfFameRecordRewardData> m_ListRecordRewardData = new List<HallOfFameRecordRewardData>();

    /// <summary>
    /// Control flags and months from Control_Info; they stay false and 0 when the script has no
    /// such element.
    /// </summary>
    private bool m_bActiveMenu = false;
    private bool m_bActiveFame = false;
    private bool m_bActiveRecord = false;
    private int m_nFameStartMonth = 0;
    private int m_nRecordStartMonth = 0;
    private int m_nFameTestTime = 0;
    private int m_nRecordTestTime = 0;

    /// <summary>
    /// Fame types are used as indices from 0 up to PERFECT, so this count sizes both the
    /// clear-count array and the condition list.
    /// </summary>
    private const int FAME_TYPE_COUNT = (int)NetMessage.eHOLE_OF_FAME.PERFECT + 1;
    private const string LOCAL_WEEK_KEY = "HallOfRecordWeek";

    public HallOfFameManager()
    {
        // Parsing runs as soon as the manager is constructed; a missing file leaves every setting
        // at its default.
        Parse("GAMEDATA/HallOfFameScript");
    }

    /// <summary>
    /// Returns false only when the file is missing; absent sections simply leave their lists empty,
    /// and the method still returns true.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc kXMLDoc = new XMLDoc(strFile, false);
        if (kXMLDoc.FileNotFount)
            return false;

        // Each Control_Info element overwrites the previous one, so the last one wins, and a value
        // that fails TryParse is written as 0.
        foreach (System.Xml.XmlNode node in kXMLDoc.SelectNodes("/db/HallOfFame_Control_Set/Control_Info"))
        {
            System.Xml.XmlElement kElement = node as System.Xml.XmlElement;
            m_bActiveMenu = gs.XMLUtil.ParseBool(kElement.GetAttribute("Active_Menu"));
            m_bActiveFame = gs.XMLUtil.ParseBool(kElement.GetAttribute("Active_Fame"));
            m_bActiveRecord = gs.XMLUtil.ParseBool(kElement.GetAttribute("Active_Record"));
            int.TryParse(kElement.GetAttribute("Start_Fame"), out m_nFameStartMonth);
            int.TryParse(kElement.GetAttribute("Start_Record"), out m_nRecordStartMonth);
            int.TryParse(kElement.GetAttribute("Test_Time_Fame"), out m_nFameTestTime);
            int.TryParse(kElement.GetAttribute("Test_Time_Record"), out m_nRecordTestTime);
        }

        m_ListHallOfFameMainData.Clear();
        // Pre-fills one entry per fame type so the list can be indexed by the enum value; a type
        // with no Fame_Info row keeps an empty key.
        for (int i = 0; i < FAME_TYPE_COUNT; i++)
        {
            HallOfFameMainClearData kData = new HallOfFameMainClearData();
            kData.m_eFameType = (NetMessage.eHOLE_OF_FAME)i;
            kData.m_strFameTypeKey = string.Empty;
            m_ListHallOfFameMainData.Add(kData);
        }
        foreach (System.Xml.XmlNode node in kXMLDoc.SelectNodes("/db/HallOfFame_Set/Fame_Info"))
        {
            System.Xml.XmlElement kElement = node as System.Xml.XmlElement;
            NetMessage.eHOLE_OF_FAME eType = NetMessage.eHOLE_OF_FAME.HOLE_OF_FAME_MAX;
            // Rows whose FameType fails to parse, or is PERFECT+1 or higher, are skipped, so the
            // index on the next line stays within the list.
            if (!gs.XMLUtil.StringToEnum<NetMessage.eHOLE_OF_FAME>(kElement.GetAttribute("FameType"), ref eType) || (int)eType >= FAME_TYPE_COUNT)
                continue;
            HallOfFameMainClearData kData = m_ListHallOfFameMainData[(int)eType];
            kData.m_strFameTypeKey = kElement.GetAttribute("FameKey");
            // A ClearValue that fails to parse is stored as 0.
            int.TryParse(kElement.GetAttribute("ClearValue"), out kData.m_nClearValue);
        }

        m_ListRecordStringData.Clear();
        foreach (System.Xml.XmlNode node in kXMLDoc.SelectNodes("/db/HallOfRecord_Set/Record_Info"))
        {
            System.Xml.XmlElement kElement = node as System.Xml.XmlElement;
            HallOfFameRecordStringData kData = new HallOfFameRecordStringData();
            int.TryParse(kElement.GetAttribute("Index"), out kData.m_iIndex);
            // The Index is read first, but a row with an unknown RecordType is dropped completely.
            if (!gs.XMLUtil.StringToEnum<NetMessage.eHALL_OF_RECORD>(kElement.GetAttribute("RecordType"), ref kData.m_eRecordType))
                continue;
            kData.m_strRecordName = kElement.GetAttribute("RecordName");
            kData.m_strDetailName = kElement.GetAttribute("DetailName");
            kData.m_strModeName = kElement.GetAttribute("ModeName");
            kData.m_bActiveUnit = gs.XMLUtil.ParseBool(kElement.GetAttribute("ActiveUnit"));
            kData.m_eUnit = HALLOFFAME_RECORD_UNIT.NONE;
            // Unit is preset to NONE before StringToEnum is tried on the attribute.
            gs.XMLUtil.StringToEnum<HALLOFFAME_RECORD_UNIT>(kElement.GetAttribute("Unit"), ref kData.m_eUnit);
            m_ListRecordStringData.Add(kData);
        }

        m_ListRecordRewardData.Clear();
        foreach (System.Xml.XmlNode node in kXMLDoc.SelectNodes("/db/HallOfRecord_Reward_Set/Reward_Info"))
        {
            System.Xml.XmlElement kElement = node as System.Xml.XmlElement;
            HallOfFameRecordRewardData kData = new HallOfFameRecordRewardData();
            int.TryParse(kElement.GetAttribute("Index"), out kData.m_iIndex);
            if (!gs.XMLUtil.StringToEnum<NetMessage.eHALL_OF_RECORD>(kElement.GetAttribute("RecordType"), ref kData.m_eRecordType))
                continue;
            // One RecordReward per slot of the reward array, read from numbered attributes
            // starting at 1: a 3-slot array reads Reward_Type1 through Reward_Type3.
            for (int i = 0; i < kData.m_ArryRecordReward.Length; i++)
            {
                RecordReward kReward = new RecordReward();
                gs.XMLUtil.StringToEnum<HOLE_OF_FAME_REWARD_TYPE>(kElement.GetAttribute("Reward_Type" + (i + 1)), ref kReward.m_eRewardType);
                // A missing or unparsable value is stored as 0.
                int.TryParse(kElement.GetAttribute("Reward_Value" + (i + 1)), out kReward.m_nRewardValue);
                kData.m_ArryRecordReward[i] = kReward;
            }
            m_ListRecordRewardData.Add(kData);
        }
        return true;
    }

    #region Active
    public bool IsAcitveHallOfFameMenu()
    {
        // Each flag comes from Control_Info and is false when the script had none.
        return m_bActiveMenu;
    }

    public bool IsAcitveHallOfFameButton()
    {
        return m_bActiveFame;
    }

    public bool IsAcitveHallOfRecordButton()
    {
        return m_bActiveRecord;
    }

    /// <summary>
    /// The first month (yyyymm) whose list can be browsed.
    /// </summary>
    public int GetHallOfFameStartTime(eActiveType aActiveType)
    {
        // Any type other than FAME gets the record start month.
        return aActiveType == eActiveType.FAME ? m_nFameStartMonth : m_nRecordStartMonth;
    }

    /// <summary>
    /// Minutes added to the current time, so a month change can be tried early.
    /// </summary>
    public int GetHallOfFameRecordTestTime(eActiveType aActiveType)
    {
        return aActiveType == eActiveType.FAME ? m_nFameTestTime : m_nRecordTestTime;
    }
    #endregion

    #region Hall of fame
    /// <summary>
    /// Unlike DeleteHallOfFameMain, this also zeroes the total and leaves any open panel alone.
    /// </summary>
    public void InitHallOfFameMainData()
    {
        m_ListHallOfFameMainMemberListdata.Clear();
        m_HallOfFameMainTotalCount = 0;
        m_SelectedHallOfFameMain = null;
    }

    public void DeleteHallOfFameMain()
    {
        m_ListHallOfFameMainMemberListdata.Clear();
        m_SelectedHallOfFameMain = null;
        // Closes the old GUI list panel as well, if one is open.
        if (UI_HallOfFameListMainPanel.Instance != null)
        {
            UI_HallOfFameListMainPanel.Instance.Destroy(false);
        }
    }

    public void SetNationMainMemberCode(long aHubUniqueId, string aNationCode)
    {
        // Empty codes are ignored so that a known code is not overwritten with a blank; every
        // entry with the id is updated, duplicates included.
        if (string.IsNullOrEmpty(aNationCode))
            return;
        foreach (HallOfFameMainMemberListData kData in m_ListHallOfFameMainMemberListdata)
        {
            if (kData.m_nHubUniqueId == aHubUniqueId)
                kData.m_strNatinalCode = aNationCode;
        }
    }

    /// <summary>
    /// Shows the fame list that has arrived: the old GUI panel, or the uGUI screen's fame tab.
    /// </summary>
    public void ResetHallOfFameMainUI(eActiveType aActiveType)
    {
        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            // The old GUI panel is rebuilt: any existing panel is destroyed before a new one is
            // created with the fresh data.
            if (UI_HallOfFameListMainPanel.Instance != null)
                UI_HallOfFameListMainPanel.Instance.Destroy(false);
            new UI_HallOfFameListMainPanel(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, 20f, 90f, aActiveType);
        }
        else
        {
            UI_HallofFameMain kUI = UIManager.Instance.GetUIBase<UI_HallofFameMain>();
            // In uGUI, only the main screen is refreshed, and only if it is open; otherwise the
            // data waits until the screen is shown.
            if (kUI != null)
                kUI.Reflesh();
        }
    }
    #endregion

    #region Hall of record
    public void InitHallOfFameRecordData()
    {
        m_ListHallOfFameRecord.Clear();
        m_ListHallOfFameRecordMemberListdata.Clear();
        m_SelectedHallOfFameRecord = null;
        // The current month comes from the current time plus the record test offset: 23:30 on the
        // last day of month 3 with a 60-minute offset gives month 4.
        m_nNowRecordMonth = GetRecordMonth(Singleton<TimeManager>.Instance.GetCurrentTime().AddMinutes(GetHallOfFameRecordTestTime(eActiveType.RECORD)));
        // A selection of 0 (none yet) or later than now moves to the current month; an earlier
        // month the user chose is kept across re-entries.
        if (m_nSelectedRecordMonth == 0 || m_nSelectedRecordMonth > m_nNowRecordMonth)
            m_nSelectedRecordMonth = m_nNowRecordMonth;
    }

    public void DeleteHallOfFameRecord()
    {
        // Like DeleteHallOfFameMain, but it also clears the record list and closes the record
        // panel.
        m_ListHallOfFameRecord.Clear();
        m_ListHallOfFameRecordMemberListdata.Clear();
        m_SelectedHallOfFameRecord = null;
        if (UI_HallOfFameListRecordPanel.Instance != null)
        {
            UI_HallOfFameListRecordPanel.Instance.Destroy(false);
        }
    }

    public static int GetRecordMonth(DateTime aTime)
    {
        // Month 3 of year 2030 gives 2030 * 100 + 3 = 203003.
        return aTime.Year * 100 + aTime.Month;
    }

    public void SetSelectedRecordYYYYDotMM()
    {
        // For 203003, m_YYYY is "2030" and m_MM is "03", since the month is zero-padded to two
        // digits.
        m_YYYY = (m_nSelectedRecordMonth / 100).ToString();
        m_MM = (m_nSelectedRecordMonth % 100).ToString("00");
    }

    /// <summary>
    /// The month turned over while the list was open: yyyy12 is followed by (yyyy+1)01.
    /// </summary>
    public void SetNowRecordNextMonth()
    {
        // Checked before the increment, so a user viewing the current month moves with it, while
        // one browsing an older month stays there.
        bool bSelectedNow = m_nSelectedRecordMonth == m_nNowRecordMonth;
        m_nNowRecordMonth++;
        // Month 13 wraps to the next year: 203012 + 1 = 203013, and adding 88 gives 203101.
        if (m_nNowRecordMonth % 100 == 13)
        {
            m_nNowRecordMonth += 100 - 12;
        }
        if (bSelectedNow)
            m_nSelectedRecordMonth = m_nNowRecordMonth;
    }

    public string GetRecordTypeName(NetMessage.eHALL_OF_RECORD aRecordType)
    {
        HallOfFameRecordStringData kData = GetRecordStringData(aRecordType);
        // Empty when the script has no row for the type; otherwise the row's RecordName key is
        // localized.
        if (kData == null)
            return string.Empty;
        return Singleton<LocalizedMgr>.Instance.GetLocalText(kData.m_strRecordName, false);
    }

    public string GetRecordTypeName(NetMessage.eHOLE_OF_RECORD aRecordType)
    {
        // This overload skips the script and builds the text key from the enum name plus "_TITLE".
        return Singleton<LocalizedMgr>.Instance.GetLocalText(aRecordType.ToString() + "_TITLE", false);
    }

    public HallOfFameRecordStringData GetRecordStringData(NetMessage.eHALL_OF_RECORD aRecordType)
    {
        // Gives the first row with that type, or null when there is none.
        return m_ListRecordStringData.Find(x => x.m_eRecordType == aRecordType);
    }

    /// <summary>
    /// True for records measured as a distance, shown with the player's distance unit.
    /// </summary>
    public bool IsGetRecordStringUnit(NetMessage.eHALL_OF_RECORD aRecordType)
    {
        HallOfFameRecordStringData kData = GetRecordStringData(aRecordType);
        return kData != null && kData.m_bActiveUnit;
    }

    public bool IsGetRecordStringUnit(NetMessage.eHOLE_OF_RECORD aRecordType)
    {
        // For this enum, only HOLE_OF_RECORD_MAX_DISTANCE counts as a distance.
        return aRecordType == NetMessage.eHOLE_OF_RECORD.HOLE_OF_RECORD_MAX_DISTANCE;
    }

    public HallOfFameRecordRewardData GetHallOfFameRecordRewardData(NetMessage.eHALL_OF_RECORD aRecordType)
    {
        return m_ListRecordRewardData.Find(x => x.m_eRecordType == aRecordType);
    }

    public HallOfFameRecordRewardData GetHallOfFameRecordRewardData(NetMessage.eHOLE_OF_RECORD aRecordType)
    {
        NetMessage.eHALL_OF_RECORD eRecord = NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_NONE;
        // Maps the enum by name, so HOLE_OF_RECORD_X is looked up as HALL_OF_RECORD_X; returns
        // null when no such name exists.
        if (!gs.XMLUtil.StringToEnum<NetMessage.eHALL_OF_RECORD>(aRecordType.ToString().Replace("HOLE_OF_RECORD", "HALL_OF_RECORD"), ref eRecord))
            return null;
        return GetHallOfFameRecordRewardData(eRecord);
    }

    /// <summary>
    /// Draws one reward of a record rank (icon and amount) x to the left of the centre of aRect and
    /// y below its top, both in design units.
    /// </summary>
    public void DrawRecordReward(RecordReward aReward, float x, float y, Rect aRect, float aScale, bool aSmall)
    {
        // NONE and MAX are empty slots and draw nothing.
        if (aReward == null || aReward.m_eRewardType == HOLE_OF_FAME_REWARD_TYPE.NONE || aReward.m_eRewardType == HOLE_OF_FAME_REWARD_TYPE.MAX)
            return;

        TexInfo kIcon = null;
        string strValue = string.Empty;
        switch (aReward.m_eRewardType)
        {
            case HOLE_OF_FAME_REWARD_TYPE.GP:
                kIcon = TaiManager.Instance.GetInfo("ios_img_popup_result_gp");
                // "n0" adds group separators of the current culture with no decimals, so 12500 can
                // show as 12,500.
                strValue = aReward.m_nRewardValue.ToString("n0");
                break;
            case HOLE_OF_FAME_REWARD_TYPE.CASH:
                kIcon = TaiManager.Instance.GetInfo("ios_img_popup_result_cash");
                strValue = aReward.m_nRewardValue.ToString("n0");
                break;
            case HOLE_OF_FAME_REWARD_TYPE.ITEM:
                {
                    ItemBase kItem = Singleton<ItemManager>.Instance.GetItem(aReward.m_nRewardValue);
                    // An unknown item id leaves both the icon and the text empty, so nothing is
                    // drawn for this reward.
                    if (kItem != null)
                    {
                        kIcon = TaiManager.Instance.GetInfo(kItem.m_strImageFile);
                        strValue = kItem.m_strName;
                    }
                }
                break;
            case HOLE_OF_FAME_REWARD_TYPE.ICON:
                {
                    IconData kIconData = Singleton<IconManager>.Instance.GetIconData(aReward.m_nRewardValue);
                    // Icon rewards show only the image, named by the icon file without ".png"; no
                    // text is drawn for them.
                    if (kIconData != null)
                        kIcon = TaiManager.Instance.GetInfo(kIconData.m_strIconImg.Replace(".png", string.Empty));
                }
                break;
        }

        // The small factor shrinks only the icon and text, not the offsets: x=50 with aScale=2
        // puts the icon centre 100 pixels left of the rect centre either way.
        float fScale = aSmall ? 0.7f : 1f;
        Vector2 kPos = new Vector2(aRect.center.x - x * aScale, aRect.y + y * aScale);
        if (kIcon != null)
            TextureMgr.Instance.DrawInfo(kIcon, kPos, new Vector2(fScale, fScale), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        if (!string.IsNullOrEmpty(strValue))
            TextureMgr.Instance.DrawFont("font20", kPos.x, kPos.y + 45f * aScale * fScale, strValue, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f * fScale, true, -1, true, false);
    }

    /// <summary>
    /// Keeps the weekly record list of one record type.
    /// </summary>
    public void SetHallOfRecordData(NetMessage.sGAME_ANS_HALL_OF_RECORD_INFO aAnswer)
    {
        // The record type arrives as a number and is cast directly to eHALL_OF_RECORD.
        NetMessage.eHALL_OF_RECORD eRecordType = (NetMessage.eHALL_OF_RECORD)aAnswer.recordType;
        List<HallOfFameRecordMemberListdata> listData = new List<HallOfFameRecordMemberListdata>();
        if (aAnswer.hallOfRecordMembers != null)
        {
            foreach (NetMessage.HALL_OF_RECORD_MEMBER kMember in aAnswer.hallOfRecordMembers)
            {
                // Null entries and members with uId 0 are skipped, so empty slots do not become
                // rows.
                if (kMember == null || kMember.rankUserData.uId == 0)
                    continue;
                HallOfFameRecordMemberListdata kData = new HallOfFameRecordMemberListdata();
                kData.SetData(kMember);
                listData.Add(kData);
            }
        }

        HallOfFameRecordDataSet kDataSet;
        // The data set is created on the first answer for a type and reused afterwards; recordId
        // chooses the entry inside it.
        if (!m_DicHallOfFameRecordDataSet.TryGetValue(eRecordType, out kDataSet))
        {
            kDataSet = new HallOfFameRecordDataSet();
            kDataSet.m_eRecordType = eRecordType;
            m_DicHallOfFameRecordDataSet.Add(eRecordType, kDataSet);
        }
        kDataSet.SetData(aAnswer.recordId, listData);

        // The flat list becomes the latest answer's list whatever its type, and the load flag is
        // raised even when no members came.
        m_ListHallOfFameRecordMemberListdata = listData;
        m_bMyRecordDataLoadEnd = true;
    }

    public List<HallOfFameRecordMemberListdata> GetHallOfRecordData(NetMessage.eHALL_OF_RECORD aRecordType, int aWeek)
    {
        HallOfFameRecordDataSet kDataSet;
        // Null when no answer for this type has arrived yet; otherwise the data set resolves
        // aWeek.
        if (!m_DicHallOfFameRecordDataSet.TryGetValue(aRecordType, out kDataSet))
            return null;
        return kDataSet.GetData(aWeek);
    }

    /// <summary>
    /// Updates the code everywhere the member appears: in the record list and in every cached list
    /// of every record type.
    /// </summary>
    public void SetNationRecordMemberCode(long aHubUniqueId, string aNationCode)
    {
        if (string.IsNullOrEmpty(aNationCode))
            return;
        foreach (HallOfFameRecord kData in m_ListHallOfFameRecord)
        {
            if (kData.m_nHubUniqueId == aHubUniqueId)
                kData.m_strNatinalCode = aNationCode;
        }
        foreach (HallOfFameRecordDataSet kDataSet in m_DicHallOfFameRecordDataSet.Values)
        {
            foreach (List<HallOfFameRecordMemberListdata> listData in kDataSet.m_dicRecordSet.Values)
            {
                // Null lists kept by a data set are skipped.
                if (listData == null)
                    continue;
                foreach (HallOfFameRecordMemberListdata kData in listData)
                {
                    if (kData.m_nHubUniqueId == aHubUniqueId)
                        kData.m_strNatinalCode = aNationCode;
                }
            }
        }
    }

    /// <summary>
    /// Shows the record list that has arrived: the old GUI panels, or the uGUI screen's record tab.
    /// </summary>
    public void ResetHallOfFameRecordUI(eActiveType aActiveType)
    {
        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            if (UI_HallOfFameListRecordPanel.Instance != null)
            {
                // An existing record panel is reset in place rather than rebuilt, unlike the fame
                // panel.
                UI_HallOfFameListRecordPanel.Instance.ResetUI();
            }
            else
            {
                new UI_HallOfFameListRecordPanel(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, 20f, 90f, aActiveType);
            }
            // The bottom-right info panel is created only when none exists yet.
            if (UI_HallOfFameRecordRightBottomInfo.Instance == null)
            {
                new UI_HallOfFameRecordRightBottomInfo(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.RIGHT_BOT, 20f, 20f);
            }
        }
        else
        {
            UI_HallofFameMain kUI = UIManager.Instance.GetUIBase<UI_HallofFameMain>();
            if (kUI != null)
                kUI.Reflesh();
        }
    }

    /// <summary>
    /// The week of the year the weekly records are kept by (yyyyww).
    /// </summary>
    public int GetRecordWeek()
    {
        DateTime kNow = Singleton<TimeManager>.Instance.GetCurrentTime().AddMinutes(GetHallOfFameRecordTestTime(eActiveType.RECORD));
        // Weeks start on Monday, and week 1 is the first week with at least four days in the year;
        // week 7 of year 2031 gives 203107.
        int nWeek = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(kNow, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        return kNow.Year * 100 + nWeek;
    }

    /// <summary>
    /// The week whose record reward was last shown; the reward is asked for once a week.
    /// </summary>
    public void SaveLocalWeek()
    {
        // Stores the current week so that IsNeedRecordReward turns false until the week number
        // grows.
        PlayerPrefs.SetInt(LOCAL_WEEK_KEY, GetRecordWeek());
        PlayerPrefs.Save();
    }

    public bool IsNeedRecordReward()
    {
        // True on the first run, when nothing is stored and the default 0 is read, and whenever
        // the current week is later than the saved one.
        return PlayerPrefs.GetInt(LOCAL_WEEK_KEY, 0) < GetRecordWeek();
    }
    #endregion

    #region Models
    /// <summary>
    /// The fame detail carries no outfit, so the selected member is shown without a model.
    /// </summary>
    public void SetModels(NetMessage.HOLE_OF_FAME_MEMBER_DETAIL aDetail)
    {
        // Clears any model left from a record holder, so the fame view shows none.
        DelModels();
    }

    /// <summary>
    /// Shows the selected record holder's character and club.
    /// </summary>
    public void SetModels(NetMessage.HOLE_OF_RECORD_MEMBER_DETAIL aDetail)
    {
        // With no detail, the current models are left as they are.
        if (aDetail == null)
            return;

        // The body parts are copied into a new int array before being passed to ShowAvatar.
        int[] baseBody = new int[aDetail.baseBody.Length];
        for (int i = 0; i < baseBody.Length; i++)
            baseBody[i] = aDetail.baseBody[i];
        Singleton<OutGameEntityManager>.Instance.ShowAvatar(aDetail.charType, null, null, baseBody);

        ItemClub kClub = Singleton<ItemManager>.Instance.GetItem(aDetail.clubItemId) as ItemClub;
        // The club is shown only when the id resolves to an ItemClub; the bag mesh is -1 when the
        // bag id is not an ItemGolfBag.
        if (kClub != null)
        {
            ItemGolfBag kBag = Singleton<ItemManager>.Instance.GetItem(aDetail.golfbagItemId) as ItemGolfBag;
            Singleton<OutGameEntityManager>.Instance.ShowClub(kClub.m_iMeshIndex, kClub.m_iTextureIndex, kBag != null ? kBag.m_iMeshIndex : -1);
        }
    }

    public void DelModels()
    {
        // Removes both the avatar and the club.
        Singleton<OutGameEntityManager>.Instance.DestroyAvatar();
        Singleton<OutGameEntityManager>.Instance.DestroyClub();
    }
    #endregion
}
