/*
 * Loads network-quality settings from an XML file and turns ping values into grades. ParseXml
 * fills a grade table in file order, a global on/off flag and per-game-mode popup switches.
 * GetCurrentNetworkStatus and GetGrade then return the first table row whose Min..Max range holds
 * a ping, falling back to row 0. The local ping comes from CNetwork's LiveKeepTime, while other
 * players' latencies are kept in m_ListPlayerNetworkStatus, keyed by hub unique id.
 * IsUsingNetworkStatus combines the three settings to decide whether the warning popup applies to
 * a game mode.
 */
using System.Xml;
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the grade table: a ping belongs to this row when m_nMin &lt;= ping &lt;= m_nMax, with
/// both ends inclusive.
/// </summary>
public class NetworkStatusData
{
    public int m_nGrade;
    public string m_strImageFileName = string.Empty;
    public bool m_bActivePopup;
    public int m_nMin;
    public int m_nMax;
}

/// <summary>
/// Per-game-mode switch read from PopupActive elements; a mode with no row counts as off in
/// IsUsingNetworkStatus.
/// </summary>
public class NetworkStatusPopupActiveData
{
    public GameModeInfo.eGAME_MODE_INFO m_eGameModeInfo;
    public bool m_bActive;
}

public class NetworkStatusManager : Singleton<NetworkStatusManager>
{
    public List<NetworkStatusData> m_ListNetworkStatusData = new List<NetworkStatusData>();
    public List<NetworkStatusPopupActiveData> m_ListNetworkStatusPopupActiveData = new List<NetworkStatusPopupActiveData>();

    public bool m_bActive = false;
    /// <summary>
    /// When set, GetCurrentNetworkStatus uses -1 as the ping, so only a row whose range covers -1
    /// matches; otherwise the first row is used.
    /// </summary>
    public bool m_bTimeOut = false;

    //나를 포함한 player들의 정보 movePlayer이상 수치 나오면 특정에 노티피케이션 날린다.
    public List<NetMessage.PLAYER_NETWORK_STATUS> m_ListPlayerNetworkStatus = new List<NetMessage.PLAYER_NETWORK_STATUS>();

    /// <summary>
    /// Appends to the lists without clearing them, so a second call adds duplicate rows. An
    /// attribute that does not parse as an int leaves that field at 0.
    /// </summary>
    public void ParseXml(string aXmlPath)
    {
        XMLDoc xmlDoc = new XMLDoc(aXmlPath, false);                        // 경로
        if(xmlDoc == null)
        {
            m_bActive = false;
            Singleton<LogManager>.Instance.LogWarning($"{aXmlPath} was not found.");
            return;
        }

        // Row order follows the file: the range lookups return the first match, so overlapping
        // ranges resolve to the earlier row, and GetTopGradeNetworkStatus takes the last row.
        System.Xml.XmlNodeList allNetworkList = xmlDoc.SelectNodes("/db/Network_Set/NetworkInfo");
        foreach (XmlNode node in allNetworkList)
        {
            XmlElement element = node as XmlElement;
            if (element == null) continue;
            NetworkStatusData networkStatusData = new NetworkStatusData();
            int.TryParse(element.GetAttribute("Grade"), out networkStatusData.m_nGrade);
            int.TryParse(element.GetAttribute("Min"), out networkStatusData.m_nMin);
            int.TryParse(element.GetAttribute("Max"), out networkStatusData.m_nMax);
            networkStatusData.m_strImageFileName = element.GetAttribute("Grade_Image");
            networkStatusData.m_bActivePopup = gs.XMLUtil.ParseBool((element.GetAttribute("Active_Popup")));

            m_ListNetworkStatusData.Add(networkStatusData);
        }

        System.Xml.XmlNodeList allNetworkStatusList = xmlDoc.SelectNodes("/db/Network_Set/NetworkActive");
        foreach (XmlNode node in allNetworkStatusList)
        {
            //해당 기능 사용여부
            XmlElement element = node as XmlElement;
            if (element == null) continue;
            // With several NetworkActive elements, the last one read decides m_bActive.
            m_bActive = gs.XMLUtil.ParseBool(element.GetAttribute("Active"));
        }

        //myplay맨 처음에 보여줄때 체크용 GameModeInfo과 연계
        System.Xml.XmlNodeList allPopupActiveList = xmlDoc.SelectNodes("/db/Network_Set/PopupActive");
        foreach (XmlNode node in allPopupActiveList)
        {
            XmlElement element = node as XmlElement;
            if (element == null) continue;
            NetworkStatusPopupActiveData networkStatusPopupActiveData = new NetworkStatusPopupActiveData();
            string strGameModeInfo = element.GetAttribute("Mode_Type");
            string strActive = element.GetAttribute("Active_Popup");
            // Mode_Type is upper-cased and prefixed before the enum lookup, e.g. "abc" becomes
            // "eGAME_MODE_ABC".
            gs.XMLUtil.StringToEnum<GameModeInfo.eGAME_MODE_INFO>("eGAME_MODE_" + strGameModeInfo.ToUpper(), ref networkStatusPopupActiveData.m_eGameModeInfo);
            networkStatusPopupActiveData.m_bActive = gs.XMLUtil.ParseBool(strActive);

            m_ListNetworkStatusPopupActiveData.Add(networkStatusPopupActiveData);
        }
    }

    /// <summary>
    /// Linear search by hub unique id. GetMultiPlayerNetworkGrade returns 0 for an unknown id, and
    /// 0 can also be a real grade, so this check tells the two apart.
    /// </summary>
    public bool IsPlayerStatusFound(long ahubUniqueId)
    {
        for(int i = 0; i < m_ListPlayerNetworkStatus.Count; i++)
        {
            if(m_ListPlayerNetworkStatus[i].hubUniqueId == ahubUniqueId)
            {
                return true;
            }
        }
        return false;
    }

    //멀티 플레이의 정보를 가져오기 위해
    public int GetMultiPlayerNetworkGrade(long ahubUniqueId)
    {
        for (int i = 0; i < m_ListPlayerNetworkStatus.Count; i++)
        {
            if (m_ListPlayerNetworkStatus[i].hubUniqueId == ahubUniqueId)
            {
                return GetGrade(m_ListPlayerNetworkStatus[i].networkStatusMs);
            }
        }
        return 0;
    }

    //갱신해주기 위해
    public void SetMultiPlayerNetworkGrade(long ahubUniqueId, int aNetworkStatusMs)
    {
        // Writes the new latency into every entry with this id; an id that is not in the list is
        // not added.
        for (int i = 0; i < m_ListPlayerNetworkStatus.Count; i++)
        {
            if (m_ListPlayerNetworkStatus[i].hubUniqueId == ahubUniqueId)
            {
                m_ListPlayerNetworkStatus[i].networkStatusMs = aNetworkStatusMs;
            }
        }
    }

    public int GetPing()
    {
        // LiveKeepTime is rounded with Math.Round, which rounds .5 to the even neighbour, and the
        // result is used for the range lookups.
        int nPing = (int)Math.Round(Singleton<CNetwork>.Instance.LiveKeepTime); 
        return nPing;
    }

    public NetworkStatusData GetTopGradeNetworkStatus()
    {
        // Returns the last row read from the file, or the first row if that slot holds null; the
        // join popup shows this row's m_nMax.
        NetworkStatusData data = m_ListNetworkStatusData[m_ListNetworkStatusData.Count - 1];

        if(data == null)
        {
            return m_ListNetworkStatusData[0];
        }
        else
        {
            return data;
        }
    }

    public NetworkStatusData GetCurrentNetworkStatus()
    {
        int ping = GetPing();
        if(m_bTimeOut)
        {
            ping = -1;
        }

        for (int i = 0; i < m_ListNetworkStatusData.Count; i++)
        {
            // Example: with rows [0..100] and [101..300], ping 150 fails the first row and returns
            // the second; ping 400 matches neither and falls back to row 0.
            if(m_ListNetworkStatusData[i].m_nMin <= ping && ping <= m_ListNetworkStatusData[i].m_nMax)
            {
                return m_ListNetworkStatusData[i];
            }
        }

        return m_ListNetworkStatusData[0];
    }

    /// <summary>
    /// Same first-match range search as GetCurrentNetworkStatus, but on a given latency, and it
    /// returns only the grade number.
    /// </summary>
    public int GetGrade(int lPing)
    {
        for (int i = 0; i < m_ListNetworkStatusData.Count; i++)
        {
            if (m_ListNetworkStatusData[i].m_nMin <= lPing && lPing <= m_ListNetworkStatusData[i].m_nMax)
            {
                return m_ListNetworkStatusData[i].m_nGrade;
            }
        }
        return m_ListNetworkStatusData[0].m_nGrade;
    }

    /// <summary>
    /// True only when the feature flag is on, the mode's PopupActive row is on, and the current
    /// grade row has Active_Popup set.
    /// </summary>
    public bool IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO aGameModeInfo)
    {
        if (Singleton<NetworkStatusManager>.Instance.m_bActive == false)
        {
            return false;
        }

        bool bUsePopup = false;
        bool bPopupInfo = false;

        for (int i = 0; i < m_ListNetworkStatusPopupActiveData.Count; i++)
        {
            if (m_ListNetworkStatusPopupActiveData[i].m_eGameModeInfo == aGameModeInfo)
            {
                bPopupInfo = m_ListNetworkStatusPopupActiveData[i].m_bActive;
                break;
            }
        }

        if(Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus() != null)
        {
            bUsePopup = Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_bActivePopup;
        }
        else
        {
            bUsePopup = false;
        }

        return bUsePopup && bPopupInfo;
    }
}
