/*
 * Loads team-match settings from game-data XML and turns room results into team rank points and
 * rewards. Init fills the rank-point table and the reward table from the BuddyMatch data, and the
 * start and refresh timers from the FriendlyMatch script. The lookup methods read those tables, so
 * Init must run before them. The winner is chosen by comparing the two team scores that
 * RoomManager holds. Tables are keyed by the room's player count, taken from RealRoomManager when
 * RoomManager has no game type, and team totals walk the ranking cursor that GameHistoryManager
 * keeps.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using NetMessage;
#pragma warning disable 618

public class TeamMatchManager : Singleton<TeamMatchManager>
{
    // dics
    Dictionary<int, TeamScoreDate> m_dicTeamScoreTable;
    /// <summary>
    /// The score table maps player count to per-rank points. This reward table is keyed by each
    /// row's own Index: the first row with a given Index is kept, and later duplicates are logged
    /// and dropped.
    /// </summary>
    Dictionary<int, TeamRewardData> m_dicTeamRewardTable;

    int m_iMiniumUser = 0;

    /// <summary>
    /// Both start timers stay zero-length unless the script supplies whole-second values that
    /// parse.
    /// </summary>
    TimeSpan m_tStartBtn = new TimeSpan();
    TimeSpan m_tStart = new TimeSpan();
    TimeSpan m_tTimeTeamChangeRefresh = new TimeSpan();

    public TimeSpan StartBtnTimeSpan
    {
        get { return m_tStartBtn; }
    }

    public TimeSpan StartTimeSpan
    {
        get { return m_tStart; }
    }

    public int MINIMUN_USER
    {
        get { return m_iMiniumUser; }
    }

    public bool m_bLobbyLock;

    public TimeSpan TimeTeamChangeRefresh
    {
        get { return m_tTimeTeamChangeRefresh;}
    }



    public void Init()
    {
        ParseTeamScore();
        ParseRewardTable();
        ParseTeamMatchInfo();
    }

    /// <summary>
    /// Reads only the first TimeCount_Info element. Each timer is overwritten only when its
    /// attribute parses, so a bad entry leaves the earlier value or the zero default in place.
    /// Returns false without touching the timers if the script file is missing.
    /// </summary>
    public bool ParseTeamMatchInfo()
    {
        XMLDoc xmlDoc = new XMLDoc("GAMEDATA/FriendlyMatchScript", false);
        if (xmlDoc.FileNotFount)
            return false;

        XmlNodeList nodeList = xmlDoc.SelectNodes("/db/FriendlyMatch_Info/TimeCount_Info");

        XmlElement element = nodeList[0] as XmlElement;
        int sec;
        // 팀멀티 방입장 후, 출발 이후로 게임 시작 가능 시간
        if (int.TryParse(element.GetAttribute("OpenRoom_Team_Count"), out sec))
        {
            m_tStartBtn = new TimeSpan(0, 0, sec);
        }
        // 팀멀티 방입장 후, 팀 출발되면 강제 시작 시간
        if (int.TryParse(element.GetAttribute("OpenRoom_TeamStart_Count"), out sec))
        {
            m_tStart = new TimeSpan(0, 0, sec);
        }

        // 팀멀티 방에서 새로고침 클릭
        if (!TimeSpan.TryParse(element.GetAttribute(""), out m_tTimeTeamChangeRefresh))
        {
            // When the refresh value does not parse as a TimeSpan, the refresh interval falls back
            // to 3 seconds.
            m_tTimeTeamChangeRefresh = new TimeSpan(0, 0, 3);
        }

        return true;
    }

    /// <summary>
    /// Builds one table per player count that maps finishing rank to rank points, and reuses a
    /// table that is already filled. If the file is missing, the dictionary is left empty, so a
    /// later call tries again.
    /// </summary>
    public bool ParseTeamScore()
    {
        if (m_dicTeamScoreTable != null && m_dicTeamScoreTable.Count > 0)
            return true;

        m_dicTeamScoreTable = new Dictionary<int, TeamScoreDate>();
        m_dicTeamScoreTable.Clear();

        XMLDoc xmlDoc = new XMLDoc("GAMEDATA/BuddyMatch", false);
        if (xmlDoc.FileNotFount)
            return false;

        XmlNodeList nodeList = xmlDoc.SelectNodes("/db/TeamPlay_Rankpoint_Set/TeamPlay_Rankpoint_info");
        foreach (XmlNode node in nodeList)
        {
            XmlElement element = node as XmlElement;
            if (element != null)
            {
                int iplayercount;
                // Missing or non-numeric attributes count as 0, so such rows land under player
                // count 0 or rank 0.
                if (!int.TryParse(element.GetAttribute("nPlayer_Count"), out iplayercount))
                    iplayercount = 0;

                int irank;
                if (!int.TryParse(element.GetAttribute("nRank"), out irank))
                    irank = 0;

                int irankpoint;
                if (!int.TryParse(element.GetAttribute("nRankPoint"), out irankpoint))
                    irankpoint = 0;

                // Rows that share a player count go into the same TeamScoreDate; for example, rows
                // (4 players, rank 1, 10 points) and (4 players, rank 2, 5 points) both go under
                // key 4.
                if (!m_dicTeamScoreTable.ContainsKey(iplayercount))
                {
                    TeamScoreDate tsd = new TeamScoreDate();
                    tsd.AddTable(irank, irankpoint);
                    m_dicTeamScoreTable.Add(iplayercount, tsd);
                }
                else
                {
                    m_dicTeamScoreTable[iplayercount].AddTable(irank, irankpoint);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Uses the same caching and retry rule as ParseTeamScore. Rows are parsed by TeamRewardData
    /// and kept only when Parse succeeds.
    /// </summary>
    public bool ParseRewardTable()
    {
        if (m_dicTeamRewardTable != null && m_dicTeamRewardTable.Count > 0)
            return true;

        m_dicTeamRewardTable = new Dictionary<int, TeamRewardData>();
        m_dicTeamRewardTable.Clear();

        XMLDoc xmlDoc = new XMLDoc("GAMEDATA/BuddyMatch", false);
        if (xmlDoc.FileNotFount)
            return false;

        XmlNodeList nodeList = xmlDoc.SelectNodes("/db/Treward_Set/Team_reward_info");
        foreach (XmlNode node in nodeList)
        {
            XmlElement element = node as XmlElement;
            if (element != null)
            {
                TeamRewardData rData = new TeamRewardData();
                if (rData.Parse(element))
                {
                    if (m_dicTeamRewardTable.ContainsKey(rData.Index))
                    {
                        Singleton<LogManager>.Instance.LogError("ParseRewardTable Error - Duplicated Index : " + rData.Index);
                        continue;
                    }

                    m_dicTeamRewardTable.Add(rData.Index, rData);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Decides win, lose or draw for the given team from the room's two team scores, then returns
    /// that outcome's reward from the entry with this rewardID. Example: A has 5 and B has 3, so
    /// asking for B gives PHR_FAILED and therefore Reward_Lose. An unknown rewardID yields a newly
    /// constructed TeamReward.
    /// </summary>
    public TeamRewardData.TeamReward GetTeamReward(eSLOT_TEAM team, int rewardID)
    {
        eHOLE_RESULT teamResult = eHOLE_RESULT.PHR_DRAW;

        if (Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.PPS_SLOT_TEAM_A) > Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.PPS_SLOT_TEAM_B))
        {
            teamResult = (team == eSLOT_TEAM.PPS_SLOT_TEAM_A ? eHOLE_RESULT.PHR_SUCCESS : eHOLE_RESULT.PHR_FAILED);
        }
        else if (Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.PPS_SLOT_TEAM_A) < Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.PPS_SLOT_TEAM_B))
        {
            teamResult = (team == eSLOT_TEAM.PPS_SLOT_TEAM_B ? eHOLE_RESULT.PHR_SUCCESS : eHOLE_RESULT.PHR_FAILED);
        }
        else
        {
            teamResult = eHOLE_RESULT.PHR_DRAW;
        }

        if (m_dicTeamRewardTable.ContainsKey(rewardID))
        {
            switch (teamResult)
            {
                case eHOLE_RESULT.PHR_SUCCESS:
                    return m_dicTeamRewardTable[rewardID].Reward_Win;
                case eHOLE_RESULT.PHR_FAILED:
                    return m_dicTeamRewardTable[rewardID].Reward_Lose;
                case eHOLE_RESULT.PHR_DRAW:
                    return m_dicTeamRewardTable[rewardID].Reward_Draw;
            }
        }

        return new TeamRewardData.TeamReward();
    }

    /// <summary>
    /// Uses the same outcome rule as GetTeamReward, but finds the entry by matching the room's
    /// player count and the given team rank instead of by ID.
    /// </summary>
    public TeamRewardData.TeamReward GetTeamRewardwithInfo(eSLOT_TEAM team,int teamrank)
    {
        eHOLE_RESULT teamResult = eHOLE_RESULT.PHR_DRAW;

        if (Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.PPS_SLOT_TEAM_A) > Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.PPS_SLOT_TEAM_B))
        {
            teamResult = (team == eSLOT_TEAM.PPS_SLOT_TEAM_A ? eHOLE_RESULT.PHR_SUCCESS : eHOLE_RESULT.PHR_FAILED);
        }
        else if (Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.PPS_SLOT_TEAM_A) < Singleton<RoomManager>.Instance.GetTeamScore(eSLOT_TEAM.PPS_SLOT_TEAM_B))
        {
            teamResult = (team == eSLOT_TEAM.PPS_SLOT_TEAM_B ? eHOLE_RESULT.PHR_SUCCESS : eHOLE_RESULT.PHR_FAILED);
        }
        else
        {
            teamResult = eHOLE_RESULT.PHR_DRAW;
        }

        foreach(KeyValuePair<int, TeamRewardData> kv in m_dicTeamRewardTable)
        {
            // When several entries match, the first one the dictionary enumeration yields is used.
            // With no match, a new TeamReward is returned.
            if((Singleton<RoomManager>.Instance.GameType == null ? Singleton<RealRoomManager>.Instance.m_dicRoomPlayer.Count : Singleton<RoomManager>.Instance.m_dicRoomPlayer.Count) == kv.Value.PlayerCount)
            {
                if(teamrank == kv.Value.TeamRank)
                {
                    switch (teamResult)
                    {
                        case eHOLE_RESULT.PHR_SUCCESS:
                            return kv.Value.Reward_Win;
                        case eHOLE_RESULT.PHR_FAILED:
                            return kv.Value.Reward_Lose;
                        case eHOLE_RESULT.PHR_DRAW:
                            return kv.Value.Reward_Draw;
                    }
                }
            }

        }

        return new TeamRewardData.TeamReward();
    }

    /// <summary>
    /// Looks up the rank-point table for the current player count, then the points for the rank.
    /// For example, with 4 players and rank 2 it returns the points stored under [4][2], and it
    /// returns 0 if either key is absent.
    /// </summary>
    public int GetTeamScoreForPlayer(int rank)
    {
        if (m_dicTeamScoreTable.ContainsKey(Singleton<RoomManager>.Instance.GameType == null ? Singleton<RealRoomManager>.Instance.m_dicRoomPlayer.Count : Singleton<RoomManager>.Instance.m_dicRoomPlayer.Count))
            if(m_dicTeamScoreTable[Singleton<RoomManager>.Instance.GameType == null ? Singleton<RealRoomManager>.Instance.m_dicRoomPlayer.Count : Singleton<RoomManager>.Instance.m_dicRoomPlayer.Count].RankingTable.ContainsKey(rank))
                return m_dicTeamScoreTable[Singleton<RoomManager>.Instance.GameType == null ? Singleton<RealRoomManager>.Instance.m_dicRoomPlayer.Count : Singleton<RoomManager>.Instance.m_dicRoomPlayer.Count].RankingTable[rank];

        return 0;
    }

    /// <summary>
    /// Sums points for every ranked player on the team, walking GameHistoryManager's ranking from
    /// first to last. Returns 0 when RoomManager has no data for the team.
    /// </summary>
    public int GetTeamTotalScore(eSLOT_TEAM team)
    {
        int tempScore = 0;

        TeamData tData = Singleton<RoomManager>.Instance.GetTeamData(team);
        if (tData != null)
        {
            HoleResultData holeData = Singleton<GameHistoryManager>.Instance.GetFirstRank(CEngine.Instance.m_nHoleNumber);

            // If the current hole has no ranking, falls back to the parameterless first-rank
            // lookup. GetNextRank then continues from whichever start was taken.
            if (holeData == null)
                holeData = Singleton<GameHistoryManager>.Instance.GetFirstRank();

            while (holeData != null)
            {
                NetPlayerBase pb = Singleton<RoomManager>.Instance.GetPlayerByLoginId(holeData.loginId);

                // Results whose login is no longer in the room are skipped, but the cursor must
                // still advance or the loop would never end.
                if (pb == null)
                {                    
                    holeData = Singleton<GameHistoryManager>.Instance.GetNextRank();
                    continue;
                }

                if (pb.m_JoinInfo.team == (int)team)
                {
                    // Under long-putting or near-pin rules, the player's compensation total
                    // counts, truncated to int. Otherwise the hole result is used as the rank for
                    // looking up rank points.
                    if(Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
                    {
                        tempScore += (int)holeData.totalCompensation;
                    }
                    else
                    {
                        tempScore += GetTeamScoreForPlayer(holeData.holeResult);
                    }
                }
                holeData = Singleton<GameHistoryManager>.Instance.GetNextRank();
            }
        }

        return tempScore;
    }
}
