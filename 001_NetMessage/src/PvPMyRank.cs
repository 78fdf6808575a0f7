/*
 * The player's own PvP standing. PvPRankMgr fills it through its SetMyRank overloads, and Clear
 * resets every field to 0.
 */
using UnityEngine;

public class PvPMyRank
{
    public int _nMyRank;
    public int _nMyCurrentWinningStreak;
    public int _nMyCurrentWin;
    public int _nMyCurrentLose;
    public int _nMyLadderPoint;         // the ladder ranking's points (PVP_RANK)

    public PvPMyRank()
    {

    }

    public void Clear()
    {
        _nMyRank = 0;
        _nMyCurrentWinningStreak = 0;
        _nMyCurrentWin = 0;
        _nMyCurrentLose = 0;
        _nMyLadderPoint = 0;
    }
}
