using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Win-streak and block-streak thresholds read once from the versus reward table.
/// </summary>
public class PVPStreakInfoManager : Singleton<PVPStreakInfoManager>
{

    public enum WINSTREAK_TYPE
    {
        WINSTREAK_TYPE_FIRST = 0,
        WINSTREAK_TYPE_NEXT,
        WINSTREAK_TYPE_MAX
    }
    
    private List<int> m_lstWinningStreak = new List<int>();
    private List<int> m_lstBlockStreak = new List<int>();

    /// <summary>
    /// Calling Parse again appends to the lists instead of replacing them.
    /// </summary>
    public bool Parse()
    {
        XMLDoc kXML = new XMLDoc("GAMEDATA/VersusRewardData");
        XmlNodeList cNodeList = kXML.SelectNodes("/db/VersusWinReward_Set/WinningStreak");

        int nWinningStreak = 0;

        foreach (XmlNode xn in cNodeList)
        {
            XmlElement xe = xn as XmlElement;

            // Rows without a numeric threshold are skipped, so list order follows document order.
            if (!int.TryParse(xe.GetAttribute("nWinningStreak"), out nWinningStreak))
                continue;

            m_lstWinningStreak.Add(nWinningStreak);          
        }

        cNodeList = kXML.SelectNodes("/db/VersusBlockReward_Set/WinningBlock");

        foreach (XmlNode xn in cNodeList)
        {
            XmlElement xe = xn as XmlElement;

            if (!int.TryParse(xe.GetAttribute("nWinningBlock"), out nWinningStreak))
                continue;

            m_lstBlockStreak.Add(nWinningStreak);
        }

        return true;
    }

    /// <summary>
    /// Returns the first threshold above iCur through iNext, in file order, so the table is
    /// expected to be ascending.
    /// </summary>
    public WINSTREAK_TYPE GetNextWinningStreak(int iCur, ref int iNext)
    {
        bool bResult = false;
        foreach (int iWinningStreak in m_lstWinningStreak)
        {
            iNext = iWinningStreak;
            if (iWinningStreak > iCur)
            {
                bResult = true;
                break;
            }
        }

        // When nothing is larger, iNext is left holding the last threshold and MAX is returned.
        if (bResult)
        {
            // FIRST means the next target is the first table entry, for example iCur 0 with
            // thresholds 3,5 gives 3.
            if (0 < m_lstWinningStreak.Count && m_lstWinningStreak[0] == iNext)
                return WINSTREAK_TYPE.WINSTREAK_TYPE_FIRST; 
            return WINSTREAK_TYPE.WINSTREAK_TYPE_NEXT;
        }
        return WINSTREAK_TYPE.WINSTREAK_TYPE_MAX;
    }

    //블락 연승 기록중에서 현재 연승기록이 몇개 이상일경우 트루
    public bool IsEnableBlock(int iCur)
    {
        // True as soon as any block threshold is reached; an empty table always gives false.
        foreach (int iWinningStreak in m_lstBlockStreak)
        {
            if (iWinningStreak <= iCur)
                return true;
        }
        return false;
    }
}
