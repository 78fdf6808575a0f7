using UnityEngine;
using gs;

/// <summary>
/// One shot as played or replayed: the swing and ball values, where it started and stopped and
/// on which terrain. Other players' and AI shots are replayed along its bezier points.
/// </summary>
public class CShotInfo
{
    public float m_fShotSwingTime;
    public float m_fShotImpactTime;
    public float m_fShotStopTime;
    public float m_fShotSpeed;
    public float m_fShotYAngle;
    public float m_fShotXZAngle;
    public float m_fShotTSpinAmount;
    public float m_fShotSSpinAmount;
    public CLUBTYPE m_eShotClubType;
    public IMPACTZONE m_eShotImpactZone;
    public TERRAINTYPE m_eShotStartTerrainType;
    public TERRAINTYPE m_eShotStopTerrainType;
    public int m_nShotSkillUse;
    public SKILL m_eShotSkill;
    public Vector3 m_sShotStartPos;
    public Vector3 m_sShotStopPos;
    public Vector3 m_sShotTargetPos;
    public float m_fTargetPinRatio;
    public bool m_isDoublePoint;

    // 리플레이용 베지어 포인트 (x,y,z) 와 시간(ms)
    public float[,] m_fShotBezierPos = new float[CConst.SHOT_BEZIERPOINT_COUNT, 3];
    public int[] m_nShotBezierTime = new int[CConst.SHOT_BEZIERPOINT_COUNT];

    /// <summary>
    /// Makes an AI player's shot from the recorded shot data of the hole: from the ball's
    /// position to the recorded result point, flown over the bezier points. False when the data
    /// has no such shot.
    /// </summary>
    public bool MakeAIShotInfo(Vector3 ballPosition, int teeIndex, int resultCount, int caseIndex, int playCount, NetAIPlayer aiPlayer)
    {
        CShotDataShotEntity shot = CShotDataScript.Instance.GetShotData(teeIndex, resultCount, caseIndex, playCount);
        if (shot == null)
            return false;

        Vector3 stop = new Vector3(shot.m_fShotResultx, 0f, shot.m_fShotResultz);
        stop.y = CTerrain.Instance().GetTerrainHeight(stop) + CConst.BALL_RADIUS;

        m_sShotStartPos = ballPosition;
        m_sShotStopPos = stop;
        m_sShotTargetPos = (shot.m_fShotTargetx != 0f || shot.m_fShotTargetz != 0f) ? new Vector3(shot.m_fShotTargetx, stop.y, shot.m_fShotTargetz) : stop;
        m_fShotSpeed = shot.m_fShotSpeed;
        m_eShotStartTerrainType = CTerrain.Instance().GetTerrainType(ballPosition);
        m_eShotStopTerrainType = CTerrain.Instance().GetTerrainType(stop);
        m_nShotSkillUse = 0;
        m_isDoublePoint = false;

        // A shot from the green rolls (the data's m_bShotGreenPutt is set for every shot with a
        // speed, so the lie decides).
        MakeBezier(ballPosition, m_sShotTargetPos, stop, shot.m_fShotSpeed, m_eShotStartTerrainType == TERRAINTYPE.TT_GREEN);
        return true;
    }

    /// <summary>
    /// Flight to the first bounce as an arc (a putt stays on the ground), then a straight roll
    /// to the stop point. Times are in milliseconds from the shot.
    /// </summary>
    public void MakeBezier(Vector3 start, Vector3 target, Vector3 stop, float speed, bool putt)
    {
        int count = CConst.SHOT_BEZIERPOINT_COUNT;
        if (speed <= 0f)
            speed = 1f;

        float flyDist = putt ? 0f : Vector3.Distance(start, target);
        float rollDist = Vector3.Distance(putt ? start : target, stop);
        // The arc is as high as a third of its length; the roll goes at a third of the speed.
        float flyTime = flyDist / speed;
        float rollTime = rollDist / Mathf.Max(speed / 3f, 0.1f);
        int flyPoints = putt ? 0 : count / 2;

        for (int i = 0; i < count; i++)
        {
            Vector3 pos;
            float time;
            if (i < flyPoints)
            {
                float t = (float)i / flyPoints;
                pos = Vector3.Lerp(start, target, t);
                pos.y += 4f * (flyDist / 3f) * t * (1f - t);
                time = flyTime * t;
            }
            else
            {
                int n = count - 1 - flyPoints;
                float t = (n <= 0) ? 1f : (float)(i - flyPoints) / n;
                pos = Vector3.Lerp(putt ? start : target, stop, t);
                time = flyTime + rollTime * t;
            }
            m_fShotBezierPos[i, 0] = pos.x;
            m_fShotBezierPos[i, 1] = pos.y;
            m_fShotBezierPos[i, 2] = pos.z;
            // Each time is at least one ms after the one before, so no segment has zero length.
            int ms = (int)(time * 1000f);
            if (i > 0 && ms <= m_nShotBezierTime[i - 1])
                ms = m_nShotBezierTime[i - 1] + 1;
            m_nShotBezierTime[i] = ms;
        }
    }
}
