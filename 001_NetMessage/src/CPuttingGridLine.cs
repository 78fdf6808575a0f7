/*
 * Keeps a scene singleton that lays a grid of terrain-sampled points between ball and hole, bends
 * one of three prebuilt green meshes to follow that ground, tints it by height and runs particles
 * along the grid edges. SetPuttingGridLine builds everything and must run first: until it sets
 * m_bSetLine, Enable and EnableRender do nothing. The object and its mesh are visible only while
 * both the enable and render flags are true. UpdateTime advances the per-edge flow phases while
 * the player aims and re-places the particles, and Update rescales the particles every frame from
 * the camera-to-hole distance.
 */
using UnityEngine;

public class CPuttingGridLine : MonoBehaviour
{
	/// <summary>
	/// Grid sizes per distance class. Rows run along the ball-to-hole direction and columns across
	/// it, one world unit apart.
	/// </summary>
	public const int	PUTTINGGRID_ROWCOUNT_SHORTDIST		= 8;
	public const int	PUTTINGGRID_COLCOUNT_SHORTDIST		= 4;		
	public const int	PUTTINGGRID_ROWCOUNT_MEDIUMDIST		= 18;
	public const int	PUTTINGGRID_COLCOUNT_MEDIUMDIST		= 6;		
	public const int	PUTTINGGRID_ROWCOUNT_LONGDIST		= 32;
	public const int	PUTTINGGRID_COLCOUNT_LONGDIST		= 8;
	public const float	PUTTINGGRID_ALPHA					= 0.6f;/// 알파
	/// <summary>
	/// Converts the height difference across an edge into flow phase per second. For example, a
	/// 0.01 rise over a 0.02 s frame adds 18 * 0.01 * 0.02 = 0.0036 to the phase, so steeper edges
	/// flow faster.
	/// </summary>
	public const float  PUTTINGGRID_FLOWSPEED				= 18f;
	/// <summary>
	/// Holds one particle per horizontal edge, then one per vertical edge, in that order, matching
	/// the two passes in SetParticlePosition.
	/// </summary>
	ParticleSystem.Particle[]	m_sParticles;
	float				m_fPrevCamHoleDist	= 0;
	bool				m_bSetLine = false;
	static CPuttingGridLine s_Instance = null;	
    /// <summary>
    /// Finds the component in the scene on first access and runs Init once; later calls return the
    /// cached reference.
    /// </summary>
    public static CPuttingGridLine Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(CPuttingGridLine)) as CPuttingGridLine;
				s_Instance.Init();
            }
            return s_Instance;
        }
    }	

	/// <summary>
	/// m_sMeshObject points at whichever of the three meshes SetPuttingGridLine chose last, and
	/// Enable and EnableRender toggle only that one.
	/// </summary>
	GameObject		m_sShortMeshObject = null,
					m_sMediumMeshObject = null,
					m_sLongMeshObject = null,
					m_sMeshObject = null;
	MeshFilter		m_sMeshFilter = null;
	MeshRenderer	m_sMeshRenderer = null;
	bool			m_bEnable = false;	/// 비활성
	bool			m_bEnableRender = false;
	float			m_fFlowTime = 0.0f;
	int				m_nRowCount;
	int				m_nColCount;
	/// <summary>
	/// Grid points stored row-major, with index = r * m_nColCount + c. Color and both flow arrays
	/// share the same indexing.
	/// </summary>
	Vector3[]		m_sVertex;
	/// <summary>
	/// Hold each mesh's untouched vertices, captured the first time that mesh is used. Later calls
	/// add height offsets to these originals, so repeated calls do not pile offsets on top of each
	/// other.
	/// </summary>
	Vector3[]		m_sShortMeshVertexDefault;
	Vector3[]		m_sMediumMeshVertexDefault;
	Vector3[]		m_sLongMeshVertexDefault;
	Vector2[]		m_sUV;
	int[]			m_nTriangle;
	GameObject[]	m_sPlane;
	/// <summary>
	/// Flow phase in [0,1] for each edge, stored at the index of the edge's first grid point:
	/// m_fFlowH for the edge to the next column, m_fFlowV for the edge to the next row.
	/// </summary>
	float[]			m_fFlowH;
	float[]			m_fFlowV;
	Color[]			m_sColor;
	float			m_fFlowSize;

	/// <summary>
	/// Finds the three meshes by name and hides them. Clearing m_bSetLine makes Enable and
	/// EnableRender ignore calls until a grid has been built.
	/// </summary>
	public void Init()
	{
		m_sShortMeshObject = GameObject.Find("green_angle_short");
		m_sMediumMeshObject = GameObject.Find("green_angle_middle");
		m_sLongMeshObject = GameObject.Find("green_angle_long");
		m_sShortMeshObject.active = false;
		m_sMediumMeshObject.active = false;
		m_sLongMeshObject.active = false;	
		m_bSetLine = false;
	}

	public void UpdateTime(float runtime)
	{
		// Phases advance only while the grid is enabled and the current player is aiming.
		if(m_bEnable && CPlayerManager.CurPlayerInstance().GetState() == gs.PLAYERSTATE.PS_AIM)
		{
			int r;
			int c;
			int index;
			int indexnext;
			for(r=0; r<m_nRowCount; r++)
			{
				for(c=0; c<m_nColCount-1; c++)
				{
					index = r * m_nColCount + c;
					indexnext = r * m_nColCount + (c+1);
					m_fFlowH[index] += (m_sVertex[indexnext].y - m_sVertex[index].y) * PUTTINGGRID_FLOWSPEED * runtime;
					// Wraps the phase back into range, e.g. 1.3 becomes 0.3 and -0.2 becomes 0.8.
					// Because the test is > 1, a phase of exactly 1 is kept.
					while (m_fFlowH[index] > 1)
					{
						m_fFlowH[index] -= 1;				
					}
					while (m_fFlowH[index] < 0)
					{
						m_fFlowH[index] += 1;				
					}
				}				
			}
			// Applies the same step to vertical edges, from row r to row r+1.
			for(r=0; r<m_nRowCount-1; r++)
			{
				for(c=0; c<m_nColCount; c++)
				{
					index = r * m_nColCount + c;
					indexnext = (r+1) * m_nColCount + c;
					m_fFlowV[index] += (m_sVertex[indexnext].y - m_sVertex[index].y) * PUTTINGGRID_FLOWSPEED * runtime;
					while (m_fFlowV[index] > 1)
					{
						m_fFlowV[index] -= 1;				
					}
					while (m_fFlowV[index] < 0)
					{
						m_fFlowV[index] += 1;				
					}
				}				
			}
			SetParticlePosition();
		}		
	}
	
	public void SetPuttingGridLine(gs.CLUBTYPE clubtype, gs.CLUBTYPE clubtypebydistance, Vector3 ballpos, Vector3 holepos)
	{
		int r;
		int c;
		int index = 0;
		// forward is the horizontal unit direction from ball to hole, and right is it turned 90
		// degrees in the XZ plane.
		Vector3 forward = new Vector3(holepos.x - ballpos.x, 0, holepos.z - ballpos.z).normalized;
		Vector3 right = new Vector3(-forward.z, 0, forward.x);
		Vector3 startpos;
		startpos = ballpos;
		
		// 기존 모델은 숨긴다
		if(m_sMeshObject != null)
		{			
			m_sMeshObject.active = false;
		}
		
		NetMessage.eEQ_CLUB_TYPE cg = CUtil.Instance.GetClubGroup(clubtype);
		// 퍼터가 아닌 경우 10번클럽보다 짧은 거리는 Medium으로 처리한다
		if( cg != NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER && clubtypebydistance < gs.CLUBTYPE.CT_MP)
		{
			clubtypebydistance = gs.CLUBTYPE.CT_MP;
			m_nRowCount = PUTTINGGRID_ROWCOUNT_MEDIUMDIST;
			m_nColCount = PUTTINGGRID_COLCOUNT_MEDIUMDIST;
			m_sMeshObject = m_sMediumMeshObject;
			m_fFlowSize = 0.1f;
			startpos = holepos - forward * (m_nRowCount - 4);
		}
		else if (clubtypebydistance == gs.CLUBTYPE.CT_SP)	// Short
		{
			m_nRowCount = PUTTINGGRID_ROWCOUNT_SHORTDIST;
			m_nColCount = PUTTINGGRID_COLCOUNT_SHORTDIST;
			m_sMeshObject = m_sShortMeshObject;
			m_fFlowSize = 0.1f;
		}
		else if (clubtypebydistance == gs.CLUBTYPE.CT_MP)		// Medium
		{
			m_nRowCount = PUTTINGGRID_ROWCOUNT_MEDIUMDIST;
			m_nColCount = PUTTINGGRID_COLCOUNT_MEDIUMDIST;
			m_sMeshObject = m_sMediumMeshObject;
			m_fFlowSize = 0.1f;
		}
		else	// Long
		{
			m_nRowCount = PUTTINGGRID_ROWCOUNT_LONGDIST;
			m_nColCount = PUTTINGGRID_COLCOUNT_LONGDIST;
			m_sMeshObject = m_sLongMeshObject;
			m_fFlowSize = 0.1f;			
		}
		// Reference height for coloring, sampled at the grid's start point.
		float orgTerrainHeight = CTerrain.Instance().GetTerrainHeight(startpos);
		// The grid starts half a unit behind the start point. This point is also where the object
		// itself is placed.
		Vector3 lowerleft = startpos - forward * 0.5f;
		
		// 기존 모델에 적용할 Mesh정보를 가지고 온다
		m_sMeshFilter = m_sMeshObject.GetComponent<MeshFilter>();
		m_sMeshRenderer = m_sMeshObject.GetComponent<MeshRenderer>();		
		// mesh.vertices returns a copy, so the edited array has to be assigned back further down
		// for the changes to take effect.
		Mesh mesh = m_sMeshFilter.mesh;
		Vector3[] meshvertex = mesh.vertices;
		Color[] meshcolor = new Color[mesh.vertices.Length];
		bool needinit = false;
		
		// 모델에서 사용할 MeshVertex정보가 없다면 생성한다.
		if(clubtypebydistance == gs.CLUBTYPE.CT_SP)
		{
			if(m_sShortMeshVertexDefault == null)
			{
				needinit = true;
				m_sShortMeshVertexDefault = new Vector3[mesh.vertices.Length];			
			}			
		}
		else if (clubtypebydistance == gs.CLUBTYPE.CT_MP)
		{
			if(m_sMediumMeshVertexDefault == null)
			{
				needinit = true;
				m_sMediumMeshVertexDefault = new Vector3[mesh.vertices.Length];				
			}
		}
		else
		{
			if(m_sLongMeshVertexDefault == null)
			{
				needinit = true;
				m_sLongMeshVertexDefault = new Vector3[mesh.vertices.Length];				
			}	
		}
		
		// 파티클이 사용할 정보 생성
		int len = m_nRowCount * m_nColCount;
		m_sVertex = new Vector3[len];
		m_sColor = new Color[len];
		m_fFlowH = new float[len];
		m_fFlowV = new float[len];

		for(r=0; r<m_nRowCount; r++)
		{
			for(c=0; c<m_nColCount; c++)
			{
				index = r * m_nColCount + c;
				// Centers the columns on the line: with 6 columns startx runs -2.5, -1.5 ... 2.5.
				float startx = c - (m_nColCount - 1)/2.0f;
				float startz = r;
				Vector3 vt = lowerleft + right * startx + forward * startz;
				float terrainheight = CTerrain.Instance().GetTerrainHeight(vt);
				vt.y = terrainheight + 0.02f;
				
				m_sVertex[index] = vt;
				
				// 높으면 빨강 낮으면 파랑 
				if(terrainheight > orgTerrainHeight)
				{
					m_sColor[index] = new Color((terrainheight - orgTerrainHeight)*200, 1 - (terrainheight - orgTerrainHeight) *200, 0, PUTTINGGRID_ALPHA );
				}
				else
				{
					m_sColor[index] = new Color(0, 1 - (terrainheight-orgTerrainHeight)*200, (orgTerrainHeight - terrainheight) * 200, PUTTINGGRID_ALPHA);
				}
				
				m_fFlowH[index] = 0;
				m_fFlowV[index] = 0;
			}
		}
		
		
		// Yaw that turns -Z onto forward, with its sign taken from forward.x. Together with the
		// 270 degree pitch, mesh local y runs along forward, local x along right and local z
		// points up.
		float angle = Vector3.Angle(-Vector3.forward, forward);
		float TargetAngle = (forward.x < 0.0f) ? angle : -angle;
		
		gameObject.transform.position = lowerleft;
       	gameObject.transform.localEulerAngles = new Vector3 (270.0f, TargetAngle, 0.0f);
		
		int ifrom;
		int jfrom;
		float heightdist = 0;
		for(index=0; index<mesh.vertices.Length; index++)
		{
			// Rounds each mesh vertex to the nearest grid point, kept within the grid's column and
			// row ranges. For example, with 6 columns a local x of -2.4 gives (int)(-2.4 + 2.5 +
			// 0.5) = 0, and 2.5 gives column 5.
			ifrom = CUtilPlugin.Instance.GetMinMaxRestriction((int)(meshvertex[index].x + ((m_nColCount-1)*0.5f)+0.5f), 0, (m_nColCount-1) );
			jfrom = CUtilPlugin.Instance.GetMinMaxRestriction((int)(meshvertex[index].y+0.5f), 0, (m_nRowCount-1) );
			int findex = jfrom * m_nColCount + ifrom;
			
			// 기존 terrain height 값과 비교해서 신규 terrain height 값이 높으면 + 값을 낮으면 - 값을 갱신해준다.
			heightdist = m_sVertex[findex].y - lowerleft.y;
			if(clubtypebydistance == gs.CLUBTYPE.CT_SP)
			{
				if(needinit) m_sShortMeshVertexDefault[index] = meshvertex[index];
				meshvertex[index] = m_sShortMeshVertexDefault[index] + new Vector3(0, 0, heightdist);
			}
			else if (clubtypebydistance == gs.CLUBTYPE.CT_MP)
			{
				if(needinit) m_sMediumMeshVertexDefault[index] = meshvertex[index];
				meshvertex[index] = m_sMediumMeshVertexDefault[index] + new Vector3(0, 0, heightdist);				
			}
			else
			{
				if(needinit) m_sLongMeshVertexDefault[index] = meshvertex[index];
				meshvertex[index] = m_sLongMeshVertexDefault[index] + new Vector3(0, 0, heightdist);					
			}
			
			meshcolor[index] = m_sColor[findex];
		}
		mesh.vertices = meshvertex;
		mesh.colors = meshcolor;			
		
		index = 0;
		// Number of edges, e.g. an 8x4 grid has 8*3 + 7*4 = 52.
		int len2 = (m_nRowCount * (m_nColCount-1)) + ((m_nRowCount-1) * m_nColCount);

		m_sParticles = new ParticleSystem.Particle[len2];
		SetParticlePosition();

		// The grid is built hidden and stays so until both Enable and EnableRender are set to
		// true.
		gameObject.active = false;
		
		m_bSetLine = true;
	}
	
	public void Update()
	{	
		RefreshSize();
	}

	public void RefreshSize()
	{
		// 파티클 정보가 없으면 처리하지 않는다
		if(m_sParticles == null)
			return;
		
		float dist = Vector3.Distance(CTerrain.Instance().GetHolePos(), CameraManager.Instance.GetPos());
		m_fPrevCamHoleDist = dist;
		
		// Size grows with distance from the hole and is capped at 0.18, reached at about 33 units.
		// For example, 10 units gives 0.08 + 0.03 = 0.11.
		m_fFlowSize = Mathf.Min(0.08f + dist * 0.003f, 0.18f);
		
		for(int i=0; i<m_sParticles.Length; i++)
		{
			m_sParticles[i].size = m_fFlowSize;
		}
		GetComponent<ParticleSystem>().SetParticles(m_sParticles, m_sParticles.Length);	
	}
	
	void SetParticlePosition()
	{
		int index = 0;
		int indexcur;
		int indexnext;
		
		int r;
		int c;		
		

		for(r=0; r<m_nRowCount; r++)
		{
			for(c=0; c<m_nColCount-1; c++)
			{
				float r0, r1;
				Vector3 vt0, vt1;
				indexcur = r * m_nColCount + c;
				indexnext = r * m_nColCount + (c+1);

				r0 = m_fFlowH[indexcur];
				// A phase of 1 puts the particle on the first point and 0 on the next. Combined
				// with the sign used in UpdateTime, particles drift toward the lower end of each
				// edge.
				r1 = 1.0f - r0;
				vt0 = m_sVertex[indexcur];
				vt1 = m_sVertex[indexnext];
				Vector3 vt;
				vt = vt0 * r0 + vt1 * r1;

				m_sParticles[index].position = vt + Vector3.up * 0.03f;
				
				m_sParticles[index].color = new Color(1, 1, 1, PUTTINGGRID_ALPHA);
				m_sParticles[index].size = m_fFlowSize;
				m_sParticles[index].startLifetime = 100;	// 강제로 늘려서 오류가 발생하지 않게 하자
				m_sParticles[index].remainingLifetime = 100;
				index++;				
			}				
		}
		
		
		for(r=0; r<m_nRowCount-1; r++)
		{
			for(c=0; c<m_nColCount; c++)
			{
				float r0, r1;
				Vector3 vt0, vt1;				
				indexcur = r * m_nColCount + c;
				indexnext = (r+1) * m_nColCount + c;
				r0 = m_fFlowV[indexcur];
				r1 = 1.0f - r0;
				vt0 = m_sVertex[indexcur];
				vt1 = m_sVertex[indexnext];
				Vector3 vt;
				vt = vt0 * r0 + vt1 * r1;

				m_sParticles[index].position = vt + Vector3.up * 0.03f;
				
				m_sParticles[index].color = new Color(1, 1, 1, PUTTINGGRID_ALPHA);
				m_sParticles[index].size = m_fFlowSize;
				m_sParticles[index].startLifetime = 100;	// 강제로 늘려서 오류가 발생하지 않게 하자
				m_sParticles[index].remainingLifetime = 100;
				index++;				
			}				
		}		
		GetComponent<ParticleSystem>().SetParticles(m_sParticles, m_sParticles.Length);
		GetComponent<ParticleSystem>().Play();
	}
	
	public void Enable(bool enable)
	{
		if(!m_bSetLine)
			return;
		
		m_bEnable = enable;
		// Both flags are combined, so turning either one off hides the grid and its mesh.
		gameObject.active = m_bEnable & m_bEnableRender;
		m_sMeshObject.active = m_bEnable & m_bEnableRender;
	}
	
	public void EnableRender(bool enable)
	{
		if(!m_bSetLine)
			return;
		
		m_bEnableRender = enable;
		gameObject.active = m_bEnable & m_bEnableRender;
		m_sMeshObject.active = m_bEnable & m_bEnableRender;
	}	
	
}
