/*
 * Holds one team's member list, score and member limit, and admits players only through AddPlayer,
 * which checks them against the room manager's player dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamData
{

    //현재 팀의 멤버
    public List<NetPlayerBase> m_lstMember;
    public NetMessage.eSLOT_TEAM teamID;
    private int m_iTeamScore = 0;
    /// <summary>
    /// Counts players added through AddPlayer, which is the only place that increments it.
    /// </summary>
    private int m_iCurrentMemberCnt;
    private int m_iMemberLimit = 5;

    public TeamData()
    {
        m_lstMember = new List<NetPlayerBase>();
        this.m_lstMember.Clear();
    }

    #region CacheData
    
    public int TeamScore { get { return m_iTeamScore; } }
    public int MemberLimit { get { return m_iMemberLimit; } }
    public int CurrentMember { get { return m_iCurrentMemberCnt; } }

    #endregion

    #region Functions

    public bool AddPlayer(NetPlayerBase player)
    {
        if (m_lstMember == null)
        {
            m_lstMember = new List<NetPlayerBase>();
        }

        // Returns false when the player's UniqueID is not a key in the room's player dictionary,
        // or when the player is already listed.
        if (Singleton<RoomManager>.Instance.m_dicRoomPlayer.ContainsKey((int)player.UniqueID) && !m_lstMember.Contains(player))
        {
            // A player whose join-info team differs from teamID is skipped but still yields true.
            if (player.m_JoinInfo.team == (int)teamID)
            {
                m_lstMember.Add(player);
                m_iCurrentMemberCnt++;
            }
        }
        else
            return false;
        return true;
    }
    public void SetMemberLimit(int limit)
    {
        m_iMemberLimit = limit;
    }
    public void SetScore(int score)
    {
        m_iTeamScore = score;
    }

    #endregion
}
