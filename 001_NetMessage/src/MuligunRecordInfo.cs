using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Where a hole stood before a shot (ball position, wind, club, power, points and records), so
/// that a mulligan can put it back; it also keeps the shot's track for the mulligan line.
/// </summary>
public class MuligunRecordInfo
{
    public Vector3 mPos;
    public float fWindAngle;
    public float fWindPower;
    public float m_prePoint;
    public HoleRecord m_PreHoleRecord;
    public GameRecord m_PreGameRecord;
    public CShotInfo m_shotInfo = new CShotInfo();
    public gs.CLUBTYPE iIron;
    public float fPower;
    public List<Vector3> Track = new List<Vector3>();

    public MuligunRecordInfo(Vector3 pos, float windAngle, float windPower, float prePoint, HoleRecord holeRecord, GameRecord gameRecord)
    {
        mPos = pos;
        fWindAngle = windAngle;
        fWindPower = windPower;
        m_prePoint = prePoint;
        // Copies: the records go on changing while the hole is played.
        m_PreHoleRecord = (holeRecord == null) ? new HoleRecord() : holeRecord.Clone();
        m_PreGameRecord = (gameRecord == null) ? new GameRecord() : gameRecord.Clone();
    }

    public void SetShotInfo(CShotInfo shotInfo)
    {
        if (shotInfo == null)
            return;
        m_shotInfo = shotInfo;
        iIron = shotInfo.m_eShotClubType;
    }

    /// <summary>
    /// The ball positions of the shot, from the first index up to the last one flown.
    /// </summary>
    public void SetTrack(Vector3[] positions, int start, int end)
    {
        Track.Clear();
        for (int i = start; i <= end && i < positions.Length; i++)
            Track.Add(positions[i]);
    }
}
