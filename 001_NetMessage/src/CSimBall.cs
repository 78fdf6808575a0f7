/*
 * Previews a shot by running the shared physics ahead of time and drawing the ball's predicted
 * path as a flat, coloured ribbon mesh on this object. StartSimulation picks a shot distance,
 * starts the physics and seeds the trace. UpdateTime is then called each frame: it advances the
 * physics, appends the newest ball position to the trace and rebuilds the mesh. When the run ends
 * short of the hole it restarts with a longer distance, up to five runs. Each update also measures
 * signed angles between the path's end, the putting line and the hole.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSimBall : MonoBehaviour {
    static CSimBall instance = null;

    private CSimBall ()
    {
        instance = this;
    }
    /// <summary>
    /// Returns the instance stored when the component was created, otherwise searches the scene and
    /// keeps the first CSimBall found.
    /// </summary>
    public static CSimBall Instance {
        get {
            if(instance == null)
            {
                instance = FindObjectOfType(typeof(CSimBall)) as CSimBall;            
            }
            return instance;
        }
    }

    /// <summary>
    /// Offsets on the XZ plane, each measured from the putting ball's position; they are recomputed
    /// in CalAnglePuttingLineAndGuideLine.
    /// </summary>
    public Vector2 m_LastSimBallTracePos;
    public Vector2 m_LastLineVertexPos;
    public Vector2 m_OrgLineVertexPos;

    /// <summary>
    /// Signed angle in degrees between the putting line's last vertex and the end of the predicted
    /// path; its value at the end of a run is copied to m_fOrgAnglePuttingGuideLine.
    /// </summary>
    public float m_fAnglePuttingLineAndGuideLine = 0.0f;
    public float m_fOrgAnglePuttingGuideLine = 0.0f;
    public float m_fBestValue = 0.0f;
    public float m_fPuttingPowerRedLine = 0.0f;
    public float m_fPuttingPowerBlueLine = 0.0f;

    private const int  TRY_MAXCOUNT = 5;
    private const float TRY_ADDDIST  = 0.8f;

    private GameObject m_SimBallObject;
    private MeshFilter m_SimBallMeshFilter;
    private Mesh       m_SimBallMesh;
    private MeshRenderer m_SimBallMeshRenderer;

    private Vector3[]   m_sVertex;
    private Vector2[]   m_sUV;
    private Color[]     m_sColor;
    private int[]       m_nTriangle;

    private bool        m_bEnable;
    private bool        m_bSimulating;

    private bool        m_bShowGround;

    private Vector3     m_sStartPos;
    private Vector3     m_sTargetPos;

    private float       m_fTimeAfterSimulateStart;
    private float       m_fTimeAfterSimulateEnd;
    private float       m_fHoleDistXZ;
    private float       m_fDestDist;
    private int         m_nTryCount;

    private int         m_nBoundCnt;

    private int         m_lineProcess;
    /// <summary>
    /// Half-width last applied to the mesh. After a run it is compared with the public
    /// HALFTHICKNESS so that an edited width causes one rebuild.
    /// </summary>
    private float       m_fHalfThickness;
    public  float       HALFTHICKNESS = 0.05f;

    /// <summary>
    /// World positions of the predicted ball, in the order recorded; every point after the first
    /// adds one quad to the ribbon.
    /// </summary>
    private List<Vector3> m_SimBallTrace = new List<Vector3>();


    //putting line color
    private Color32     puttingline_Color = new Color32((byte)37, (byte)122, (byte)158, (byte)200);

    /// <summary>
    /// Must run before any other method. Later calls use the mesh and renderer cached here, and
    /// StartSimulation returns early while the object reference is null.
    /// </summary>
    public void InitHole()
    {
        m_SimBallObject = gameObject;

        m_SimBallMeshFilter = m_SimBallObject.GetComponent<MeshFilter>();
        m_SimBallMesh = m_SimBallMeshFilter.mesh;
        m_SimBallMeshRenderer = m_SimBallObject.GetComponent<MeshRenderer>();

        StopSimulation();
    }

    public bool IsSimulating()
    {
        return m_bSimulating;
    }

    public void Enable(bool enable)
    {
        m_bEnable = enable;
        m_SimBallObject.SetActiveRecursively(enable);
    }
    
    public void EnableRender(bool enablerender)
    {
        if(m_SimBallMeshRenderer!=null)
            m_SimBallMeshRenderer.enabled = (m_bEnable && enablerender);

        // Turning the render on while no run is active restarts the time counted since the last
        // run ended.
        if(m_bEnable && enablerender && !m_bSimulating)
        {
            m_fTimeAfterSimulateEnd = 0.0f;
        }
    }
    
    public void StartSimulation(bool settargetpos,bool retry)
    {
        Singleton<LogManager>.Instance.Log("StartSimulation : "+ m_SimBallObject);
        if( m_SimBallObject == null ) return;

        Enable(true);

        m_bSimulating = true;
        m_fTimeAfterSimulateStart = 0.0f;
        m_fTimeAfterSimulateEnd = 0.0f;
        m_nBoundCnt = 0;
        m_bShowGround = false;
        // A fresh start counts as attempt 1. Each retry raises the count, and UpdateTime uses it
        // to cap the number of attempts.
        if(!retry)
        {
            m_nTryCount = 1;
        }
        else 
        {
            m_nTryCount++;
        }

        gs.CLUBTYPE clubtype = gs.CLUBTYPE.CT_1W;
        bool adjustpower = true;

        float volume     = 0.0f;
        float angle_fb          = 0.0f;
        float angle_lr          = 0.0f;
        float angle_fb2         = 0.0f;
        float maxairheight      = 0.0f;
        float maxriserate       = 0.0f;

        m_sStartPos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        float playeretdist      = CPlayerManager.CurPlayerInstance().GetClubDist(clubtype);
                        
        float dist = playeretdist;
        if(adjustpower)
        {
            // Aims at the hole instead of full club power. The slope correction is the height gap
            // between the hole and the ball's bottom, divided by the straight 3D distance.
            // Example: 10 m flat distance, rate 0.1, powrate 1, first try gives 10 + 1 + 0.5 =
            // 11.5 m. Each retry adds another 0.5 m, and the result never exceeds the club's
            // distance.
            m_fHoleDistXZ = CUtilPlugin.Instance.GetDistXZ(CTerrain.Instance().GetHolePos(),m_sStartPos);
            float holeheight = CTerrain.Instance().GetHoleHeightOut() - (m_sStartPos.y-gs.CConst.BALL_RADIUS);
            float holedist = Vector3.Distance(CTerrain.Instance().GetHolePos(),m_sStartPos);
            float rate = holeheight / holedist;
            dist = Mathf.Min(m_fHoleDistXZ+m_fHoleDistXZ*rate*CEngine.Instance.powrate+m_nTryCount*0.5f,playeretdist);
        }

        float spin = 0.0f;
        float condition_fb = 0.0f;
        float condition_height = 0.0f;
        bool isuseskill     = CPlayerManager.CurPlayerInstance().IsSkillUse();
        if(isuseskill)
        {
            CSkillLevel skill = CPlayerManager.CurPlayerInstance().GetCurSkillLevelInfo();
            spin            = skill.m_fAddedSSpin;
            condition_fb    = skill.m_fAddedClubAngle;
            condition_height= skill.m_fAddedAttackAngle;
        }

        CPhysics.Instance.RunSimulate(false,0,dist,playeretdist,clubtype,Vector3.up,false,null,
                                      spin,condition_fb,condition_height,
                                      out volume,out angle_fb,out angle_lr,out angle_fb2,out maxriserate,out maxairheight);

        if(!adjustpower)
        {
            angle_fb += CGauge.Instance.GetSlopeFB() * gs.CConst.SHOT_FBLIE_EFFECT;
            angle_lr -= CGauge.Instance.GetSlopeLR() * gs.CConst.SHOT_LRLIE_EFFECT;
        }

        // The target is taken only on a first run, so retries aim at the same point and change
        // only the distance.
        if(settargetpos && !retry)
        {
            m_sTargetPos = Target.Instance.GetFullDistPosition();
        }

        CPhysics.Instance.StartPhysics(m_sTargetPos,angle_fb,angle_lr,angle_fb2,maxriserate,maxairheight,clubtype,
                                       gs.IMPACTZONE.IZ_PERFECT,0,gs.SKILL.SKILL_COUNT,false);

        // The ribbon's vertices are built relative to this position, so the object has to be moved
        // to the ball before the first trace point is added.
        m_SimBallObject.transform.position = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        AddVertex(m_SimBallObject.transform.position);
        EnableRender(true);
        m_fDestDist = dist;

        m_fHalfThickness = HALFTHICKNESS;
    }

    public void StopSimulation()
    {
        Singleton<LogManager>.Instance.Log("StopSimulation : "+ m_SimBallObject);
        if( m_SimBallObject == null ) return;

        Enable(false);

        m_bSimulating = false;

        m_fTimeAfterSimulateStart = 0.0f;
        m_fTimeAfterSimulateEnd = 0.0f;
        m_nBoundCnt = 0;
        m_bShowGround = false;

        m_SimBallTrace.Clear();

        m_SimBallMesh.Clear();
    }

    /// <summary>
    /// Steps are capped at 0.03 s, and physics advances at twice the given time, so the preview
    /// plays faster than a real shot.
    /// </summary>
    public void UpdateTime(float runtime)
    {
        if( m_SimBallObject == null ) return;

        if(m_bEnable)
        {
            if(runtime>0.03f) runtime = 0.03f;

            if(m_bSimulating)
            {
                m_fTimeAfterSimulateStart += runtime;
                CPhysics.Instance.UpdatePhysics(runtime*2);

                // Reads the newest recorded ball position from the physics at its current trace
                // offset.
                Vector3 curpos = CPhysics.Instance.m_sBallPosRecord[CPhysics.Instance.m_nBallTraceOffset];

                AddVertex(curpos);
                UpdateMesh();
                
                float holedist = CUtilPlugin.Instance.GetDistXZ(CTerrain.Instance().GetHolePos(),curpos);
                // A run ends when the physics trace finishes, when the ball is within one ball
                // radius of the hole on the XZ plane, or when it hits the hole.
                if(CPhysics.Instance.m_bBallTraceEnd
                    || holedist<gs.CConst.BALL_RADIUS
                   || CPhysics.Instance.IsHoleBound()
                   )
                {
                    float distfromstart = CUtilPlugin.Instance.GetDistXZ(curpos, m_sStartPos );
                    // Success means the ball travelled at least the flat distance to the hole, or
                    // finished on hole terrain.
                    bool success = (distfromstart >= m_fHoleDistXZ || CPhysics.Instance.m_eTerrainTypeRecord[CPhysics.Instance.m_nBallTraceOffset] == gs.TERRAINTYPE.TT_HOLE);
                    if(UI_TutorialGuideLine.Instance != null && !CPlayerManager.CurPlayerInstance().IsUsePuttingGuide())
                       {
                            success = CPlayerManager.CurPlayerInstance().IsOnceOpenGreenGuide();
                            m_bEnable = false;
                       }
                    // Because the count starts at 1 and the limit is 5, there are at most five
                    // runs. After that the last path stays on screen.
                    if(!success && m_nTryCount<TRY_MAXCOUNT )
                    {
                        StopSimulation();
                        StartSimulation(true,true);
                    }
                    else
                    {
                        m_fOrgAnglePuttingGuideLine = m_fAnglePuttingLineAndGuideLine;
                        m_bSimulating = false;
                    }
                }
            }
            else
            {
                m_fTimeAfterSimulateEnd += runtime;

                // Once the run is over the mesh is rebuilt only when HALFTHICKNESS has changed
                // since the last build.
                if(m_fHalfThickness!=HALFTHICKNESS)
                {
                   UpdateMesh();
                   m_fHalfThickness = HALFTHICKNESS;
                }
            
            }
        }

        // Runs on every call, even while disabled, so the angles follow the putting line as it
        // moves.
        CalAnglePuttingLineAndGuideLine();
    }

    /// <summary>
    /// Vector2.Angle gives an unsigned 0 to 180 degrees. Each 2D vector is widened to a Vector3
    /// with z = 0, so the cross product's z is a.x*b.y − a.y*b.x. A positive value means the path
    /// end lies counter-clockwise of the reference, and the angle is then negated. Example:
    /// reference (1,0) and path end (0,1) give z = 1 and −90.
    /// </summary>
    void CalAnglePuttingLineAndGuideLine()
    {
        if(UI_TutorialGuideLine.Instance != null)
        {
                // With an empty trace the previous path-end offset is kept.
                if(m_SimBallTrace!=null && m_SimBallTrace.Count>0) 
                {
                    m_LastSimBallTracePos =  new Vector2(m_SimBallTrace[m_SimBallTrace.Count-1].x, m_SimBallTrace[m_SimBallTrace.Count-1].z) - new Vector2(CPuttingLine.Instance.GetBallPosition().x,CPuttingLine.Instance.GetBallPosition().z );
                }
                m_LastLineVertexPos = CPuttingLine.Instance.GetLastLineVertex() - new Vector2(CPuttingLine.Instance.GetBallPosition().x,CPuttingLine.Instance.GetBallPosition().z );
                m_OrgLineVertexPos = new Vector2(CTerrain.Instance().GetHolePos().x , CTerrain.Instance().GetHolePos().z) - new Vector2(CPuttingLine.Instance.GetBallPosition().x,CPuttingLine.Instance.GetBallPosition().z );

                m_fAnglePuttingLineAndGuideLine = Vector2.Angle(m_LastLineVertexPos , m_LastSimBallTracePos);
                if( Vector3.Cross(m_LastLineVertexPos , m_LastSimBallTracePos).z > 0.0f)
                {
                    m_fAnglePuttingLineAndGuideLine = -1.0f * m_fAnglePuttingLineAndGuideLine;
                }

                m_fOrgAnglePuttingGuideLine = Vector2.Angle( m_OrgLineVertexPos,m_LastSimBallTracePos );
                if( Vector3.Cross(m_OrgLineVertexPos , m_LastSimBallTracePos).z > 0.0f)
                {
                    m_fOrgAnglePuttingGuideLine = -1.0f * m_fOrgAnglePuttingGuideLine;
                }

            
        }
    }

    /// <summary>
    /// Points are dropped while there is no current player, since UpdateMesh needs that player.
    /// </summary>
    public void AddVertex(Vector3 cursimballpos)
    {
        if(CPlayerManager.CurPlayerInstance() == null) return;

        m_SimBallTrace.Add(cursimballpos);
    }

    public void UpdateMesh()
    {

        int vertexcount = m_SimBallTrace.Count;
        // At least two points are needed to form one segment.
        if(vertexcount<=1) return;

        bool is_putting = CPlayerManager.CurPlayerInstance().IsPutting();
        bool isuseskill = CPlayerManager.CurPlayerInstance().IsSkillUse();

        int vertexarraysu = vertexcount*4;
        int trianglearraysu = vertexcount*6;

        m_sVertex = new     Vector3[vertexarraysu];
        m_sUV = new     Vector2[vertexarraysu];
        m_sColor = new  Color[vertexarraysu];
        m_nTriangle = new   int[trianglearraysu];
        
        Vector3 prevpos = m_SimBallTrace[0] - m_SimBallObject.transform.position;

        Color32 simball_color = puttingline_Color;
        float halfthickness = 0;
        if(is_putting)
        {
            halfthickness = HALFTHICKNESS;
        }
        else{
            halfthickness = HALFTHICKNESS*1;
        }

        // Each segment from point i−1 to point i becomes its own quad of four vertices and two
        // triangles; neighbouring quads do not share vertices.
        for(int i=1 ; i<vertexcount ; ++i)
        {
            Vector3 curpos = Vector3.one;
            curpos = m_SimBallTrace[i] - m_SimBallObject.transform.position;

            Vector3 interpreter_pos = (curpos - prevpos);
            // The direction is flattened to XZ and turned 90 degrees, so the ribbon lies flat and
            // is 2 × halfthickness wide. Example: a segment along +X gives a perpendicular of
            // (0,0,1). A segment with no XZ length gives a zero perpendicular, and its quad has no
            // width.
            Vector3 interpreter = CUtilPlugin.Instance.GetVectorXZ(interpreter_pos).normalized;
            Vector3 perpendicular = new Vector3(-interpreter.z,0.0f,interpreter.x).normalized;
            
            m_sVertex[i*4-4] = prevpos+perpendicular*halfthickness;
            m_sVertex[i*4-3] = prevpos-perpendicular*halfthickness;
            m_sVertex[i*4-2] = curpos-perpendicular*halfthickness;
            m_sVertex[i*4-1] = curpos+perpendicular*halfthickness;

            m_sUV[i*4-4] = Vector2.zero;
            m_sUV[i*4-3] = Vector2.right;
            m_sUV[i*4-2] = Vector2.one;
            m_sUV[i*4-1] = Vector2.up;

            m_sColor[i*4-4] = simball_color;
            m_sColor[i*4-3] = simball_color;
            m_sColor[i*4-2] = simball_color;
            m_sColor[i*4-1] = simball_color;

            // Triangles (0,3,1) and (1,3,2), using the quad's local corner order, cover the quad
            // between the previous and current points.
            m_nTriangle[i*6-6] = i*4-4;
            m_nTriangle[i*6-5] = i*4-1;
            m_nTriangle[i*6-4] = i*4-3;

            m_nTriangle[i*6-3] = i*4-3;
            m_nTriangle[i*6-2] = i*4-1;
            m_nTriangle[i*6-1] = i*4-2;

            prevpos = curpos;

        }

        // Clearing first and setting vertices before triangles keeps Unity from checking the new
        // indices against an old, shorter vertex array.
        m_SimBallMesh.Clear();
        m_SimBallMesh.vertices = m_sVertex;
        m_SimBallMesh.uv = m_sUV;
        m_SimBallMesh.triangles = m_nTriangle;
        m_SimBallMesh.colors = m_sColor;
    }

    public bool IsEnable()
    {
        return m_bEnable;
    }

    /// <summary>
    /// The shot distance from the latest StartSimulation call, after the hole adjustment and the
    /// club cap.
    /// </summary>
    public float GetDestDist()
    {
        return m_fDestDist;
    }
}
