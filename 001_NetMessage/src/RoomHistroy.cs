/*
 * Keeps the game history of the players in the current room, indexed twice: by numeric unique id
 * and by login id string. Both maps point at the same GAMEHISTORY_INFO objects. SetHistory
 * replaces everything from one server snapshot, along with the turn id, hole start time and hole
 * index. Clear empties only the two maps.
 */
using System;
using System.Collections.Generic;
using NetMessage;

public class RoomHistroy
{
    public int turnUniqueId;
    public DateTime sHoleStartTime;
    public int holeArrayIndex;

    private Dictionary<int, GAMEHISTORY_INFO> m_dicPlayerIDHistroy = new Dictionary<int, GAMEHISTORY_INFO>();
    private Dictionary<string, GAMEHISTORY_INFO> m_dicPlayerNameHistroy = new Dictionary<string, GAMEHISTORY_INFO>();

    //------------------------------------------------
    //- Init
    //------------------------------------------------
    public RoomHistroy()
    {
    }

    // 방에 들어가거나 나갈때마다 리셋해줌.
    //------------------------------------------------------------------------	
    //- FUNCTION : Clear()
    //------------------------------------------------------------------------	
    public void Clear()
    {
        m_dicPlayerIDHistroy.Clear();
        m_dicPlayerNameHistroy.Clear();

    }


    //------------------------------------------------------------------------	
    //- FUNCTION : GetHistoryCount()
    //------------------------------------------------------------------------	
    public int GetHistoryCount()
    {
        // Counts the id map, so players sharing a unique id count once: three players with two
        // equal ids give 2.
        return m_dicPlayerIDHistroy.Count;
    }

    //------------------------------------------------------------------------	
    //- FUNCTION : ResetPlayTime()
    //------------------------------------------------------------------------	
    public void ResetPlayTime(DateTime startTime)
    {
        sHoleStartTime = startTime;
    }
    public void ResetPlayTime(DBTIMESTAMP startTime)
    {
        // The timestamp is converted through TimeManager, as the start time is in SetHistory.
        sHoleStartTime = Singleton<TimeManager>.Instance.SetTime(startTime);
    }


    //------------------------------------------------
    //- SetHistory
    //------------------------------------------------
    public void SetHistory(int turnUniqueId, DBTIMESTAMP startTime, int holeArray, int playerCnt, JOIN_INFO[] joinInfo, GAMEHISTORY_INFO[] historyInfo)
    {
        this.turnUniqueId = turnUniqueId;
        this.sHoleStartTime = Singleton<TimeManager>.Instance.SetTime(startTime);
        this.holeArrayIndex = holeArray;

        m_dicPlayerIDHistroy.Clear();
        m_dicPlayerNameHistroy.Clear();

        // joinInfo[i] and historyInfo[i] must describe the same player, and both arrays need at
        // least playerCnt entries.
        for (int i = 0; i < playerCnt; ++i)
        {
            // On a duplicate key the first entry is kept and the later one is only logged, so the
            // two maps can end up with different sizes.
            if (this.m_dicPlayerIDHistroy.ContainsKey((int)historyInfo[i].uniqueId))
            {
                Singleton<LogManager>.Instance.LogError("Same gameHistory uniqueID[" + historyInfo[i].uniqueId + "]");
            }
            else
            {
                this.m_dicPlayerIDHistroy.Add((int)historyInfo[i].uniqueId, historyInfo[i]);
            }

            if (this.m_dicPlayerNameHistroy.ContainsKey(CUtilPlugin.Instance.MakeString(joinInfo[i].loginId)))
            {
                Singleton<LogManager>.Instance.LogError("Same gameHistory LoginID[" + CUtilPlugin.Instance.MakeString(joinInfo[i].loginId) + "]");
            }
            else
            {
                this.m_dicPlayerNameHistroy.Add(CUtilPlugin.Instance.MakeString(joinInfo[i].loginId), historyInfo[i]);
            }
        }
    }

    public GAMEHISTORY_INFO GetPlayerHistory(string strNick)
    {
        // The key is the string made from the player's login id, not a display name. An unknown
        // key gives null rather than throwing.
        if (!m_dicPlayerNameHistroy.ContainsKey(strNick))
        {
            return null;
        }

        return m_dicPlayerNameHistroy[strNick];
    }
}
