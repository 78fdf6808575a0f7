/*
 * One ranking list row: server rank info, a national code and a tie flag.
 */
using UnityEngine;

public class PvPRankData
{
    public NetMessage.PVP_RANK_INFO _rankInfo;
    public string           _strNational;
    public bool             _bTie;
}
