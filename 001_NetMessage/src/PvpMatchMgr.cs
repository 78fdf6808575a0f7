using System;
using System.Collections.Generic;

/// <summary>
/// The 1:1 match-play state of a PvP or gamble round: whether the round is one, each player's shot
/// start time sent by the server, and the standing read from the hole results (holes won, dormie,
/// extra hole, match decided).
/// </summary>
public class PvpMatchMgr : Singleton<PvpMatchMgr>
{
    bool m_bPvpMatch = false;
    Dictionary<ushort, DateTime> m_dicStartTime = new Dictionary<ushort, DateTime>();

    public void StartPvpMatch()
    {
        m_bPvpMatch = true;
        m_dicStartTime.Clear();
    }

    public void EndPvpMatch()
    {
        m_bPvpMatch = false;
        m_dicStartTime.Clear();
    }

    public bool IsPvpMatch()
    {
        return m_bPvpMatch;
    }

    public void SetStartTime(ushort uid, DateTime startTime)
    {
        m_dicStartTime[uid] = startTime;
    }

    public DateTime GetStartTime(ushort uid)
    {
        DateTime startTime;
        if (m_dicStartTime.TryGetValue(uid, out startTime))
            return startTime;
        return Singleton<TimeManager>.Instance.GetCurrentTime();
    }

    /// <summary>
    /// The opponent of the player has already holed out on this hole.
    /// </summary>
    public bool IsOtherPlayerHoleOut(CPlayer player)
    {
        CPlayer other = CPlayerManager.GetOtherPlayerByloginId(player.GetPlayerName());
        return other != null && other.IsHoleOut();
    }

    /// <summary>
    /// The player has not holed out and, the opponent having holed out, can no longer take fewer
    /// strokes than the opponent did: the hole is lost.
    /// </summary>
    public bool IsFixedLose(CPlayer player)
    {
        CPlayer other = CPlayerManager.GetOtherPlayerByloginId(player.GetPlayerName());
        return other != null && other.IsHoleOut() && player.GetShotCount() >= other.GetShotCount();
    }

    /// <summary>
    /// The opponent holed out in fewer strokes than the player took: the hole is the opponent's.
    /// </summary>
    public bool IsFixedWin(CPlayer player)
    {
        CPlayer other = CPlayerManager.GetOtherPlayerByloginId(player.GetPlayerName());
        return other != null && other.IsHoleOut() && other.GetShotCount() < player.GetShotCount();
    }

    /// <summary>
    /// The match is decided: one side leads by more holes than are left.
    /// </summary>
    public bool IsOver()
    {
        int myWin, otherWin, remain;
        GetStanding(out myWin, out otherWin, out remain);
        return Math.Abs(myWin - otherWin) > remain;
    }

    /// <summary>
    /// The regular holes are played and the match is still level.
    /// </summary>
    public bool IsExtraHole()
    {
        int myWin, otherWin, remain;
        GetStanding(out myWin, out otherWin, out remain);
        return remain <= 0 && myWin == otherWin && Singleton<GameHistoryManager>.Instance.GetHoleCount() > 0;
    }

    /// <summary>
    /// The local player leads by as many holes as are left.
    /// </summary>
    public bool IsUpDormie()
    {
        int myWin, otherWin, remain;
        GetStanding(out myWin, out otherWin, out remain);
        return remain > 0 && myWin - otherWin == remain;
    }

    /// <summary>
    /// The opponent leads by as many holes as are left.
    /// </summary>
    public bool IsDownDormie()
    {
        int myWin, otherWin, remain;
        GetStanding(out myWin, out otherWin, out remain);
        return remain > 0 && otherWin - myWin == remain;
    }

    void GetStanding(out int myWin, out int otherWin, out int remain)
    {
        myWin = 0;
        otherWin = 0;
        GameHistoryManager history = Singleton<GameHistoryManager>.Instance;
        string myId = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;
        foreach (int hole in new List<int>(history.m_dicHoleResult.Keys))
        {
            HoleResultData winner = history.GetMatchWinnerData(hole);
            if (winner == null)
                continue;
            if (winner.loginId == myId)
                myWin++;
            else
                otherWin++;
        }
        NetMessage.ROOM_INFO room = Singleton<RoomManager>.Instance.RoomInfo;
        int holeCount = (room != null) ? room.holeCount : 0;
        remain = holeCount - history.GetHoleCount();
    }
}
