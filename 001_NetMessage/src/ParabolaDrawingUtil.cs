using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the flight path of the last shot for the shot-info views of free rounding: the recorded
/// ball positions, their split into launch, apex, landing and stop (TraceInfo), and the distances
/// the top and side views are sized to.
/// </summary>
public class ParabolaDrawingUtil : Singleton<ParabolaDrawingUtil>
{
    public static List<AutoShotInfo> mShotList = new List<AutoShotInfo>();

    public TraceInfo mTraceInfo = new TraceInfo();
    public List<Vector3> mPosList = new List<Vector3>();

    public float mResultTopViewTargetDistance = 0f;
    public float mResultSideViewTargetDistance = 0f;
    // seconds the side view takes to resize to a new shot (FreeRoundingScript Reduce_Time)
    public float mSideViewResizingTimeLimit = 0f;

    /// <summary>
    /// Takes the ball positions the physics recorded for the shot just played.
    /// </summary>
    public void SetPos()
    {
        mPosList.Clear();
        CPhysics physics = CPhysics.Instance;
        for (int i = 0; i <= physics.m_nBallTraceOffset && i < physics.m_sBallPosRecord.Length; i++)
        {
            mPosList.Add(physics.m_sBallPosRecord[i]);
        }
        mTraceInfo.SetPos(mPosList);
    }

    public void ClearPos()
    {
        mPosList.Clear();
    }

    public void ClearShotInfoData()
    {
        ClearPos();
        mTraceInfo = new TraceInfo();
        mResultTopViewTargetDistance = 0f;
        mResultSideViewTargetDistance = 0f;
    }
}
