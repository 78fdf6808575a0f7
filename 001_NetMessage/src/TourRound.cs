using System;
using System.Collections.Generic;
using NetMessage;

/// <summary>
/// A round of the trial week: its tournament, open time, the player's own entry and all players.
/// </summary>
public class TourRound
{
    public TOURNEY_ROUND m_kRound;
    public Tournament m_kTournament;
    public DateTime m_StartTime;
    public DateTime m_EndTime;
    public TourRoundPlayer m_kMyPlayer;
    public List<TourRoundPlayer> m_lstRoundPlayer = new List<TourRoundPlayer>();

    public TourRound()
    {
    }

    public TourRound(TOURNEY_ROUND kRound, Tournament kTournament)
    {
        m_kRound = kRound;
        m_kTournament = kTournament;
    }

    public TourRoundPlayer GetRoundPlayer(long UID)
    {
        return m_lstRoundPlayer.Find(rx => rx.m_UID == UID);
    }
}
