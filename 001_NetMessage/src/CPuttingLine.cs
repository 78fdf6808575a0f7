/*
 * Keeps a singleton, created on first access, that holds three ground-following polylines with
 * points every 0.1 units: the aim line from ball to target, a fainter intro line, and an optional
 * guide line toward the hole. The Set methods sample terrain heights into fixed arrays.
 * DrawPuttingGauge, called after the camera renders, turns each segment into a GL quad. The guide
 * and intro lines start from the ball position stored by SetPuttingLine, so that call has to come
 * first.
 */
using UnityEngine;

public class CPuttingLine
{
	private static CPuttingLine s_Instance = null;

    public static CPuttingLine Instance
    {
        get{
            // instance 가 null 인 경우에 새로 생성해준다.
			if(s_Instance == null)
			{
				s_Instance = new CPuttingLine();
				if(s_Instance==null)
				{
					Debug.LogError("Fail to get Manager Instance CPuttingLine");
				}
			}
            return s_Instance;
        }
    }

	/// <summary>
	/// Upper limit on points per line; at 0.1 spacing, 301 points cover 30 units.
	/// </summary>
	const int MAX_LINEVERTEX = 301;

	public bool m_bEnable;
	public bool m_bEnableRender = true;
	int m_nVertexCount;
	int m_nVertexCount_ForIntro;
	
	Vector3 m_sBallPosition;
	Vector3 m_sTargetPosition;
	Vector3 m_sTargetPositionForIntro;

	Vector3[] m_sLineVertexFotIntro = new Vector3[MAX_LINEVERTEX];
	Vector3[] m_sLineVertex = new Vector3[MAX_LINEVERTEX];
	
	/// 가이드 라인 관련
	bool m_bDrawGuide = false;
	int m_nGuideVertexCount = 0;
	Vector3[] m_sGuideLineVertex = new Vector3[MAX_LINEVERTEX];
	Vector3 m_sGuideForwardDirection;

	public Vector3 GetBallPosition ()
	{
		return m_sBallPosition;
	}

	public bool IsDrawGuide ()
	{
		return m_bDrawGuide;
	}

	public void EnableRender(bool enable)
	{
		m_bEnableRender = enable;
	}

	public void Enable(bool enable)
	{
		m_bEnable = enable;
	}
	
	/// <summary>
	/// Skips drawing when there is no current player, when either flag is off, or when the player
	/// state is past PS_REPLAYSWING in enum order. Each segment becomes a quad offset sideways by
	/// height on both sides and lifted by width. The guide line is drawn first, then the aim line
	/// in opaque white, then the intro line at half alpha.
	/// </summary>
	public void DrawPuttingGauge ( Material mat )
	{
		if(CPlayerManager.CurPlayerInstance() == null)
			return;
		
		
		if(m_bEnable == false || m_bEnableRender == false || CPlayerManager.CurPlayerInstance().GetState() > gs.PLAYERSTATE.PS_REPLAYSWING )
			return;

		float clubdist;
		
		clubdist = CPlayerManager.CurPlayerInstance().GetClubDist();

		float ppc = CGauge.Instance.GetPowerPercent();
		float destdist;
		
		destdist = clubdist * ppc * 0.01f;
		

		int i;
		
		int count = (int)(destdist * 10) + 1;
		
		
		
		/// GL Data
		Vector3 forward;
		Vector3 right;
		Vector3 left;
		Vector3 up = Vector3.up;
		
		float width;
		float height;
	
		/// UV
		float s = 0.01f;/// start position
		
		GL.PushMatrix();

		mat.SetPass(0);
		
		
		
	    GL.Begin(GL.QUADS);
		
		/// 가이드 라인 먼저 그리자
		if(m_bDrawGuide)
		{
			forward = m_sGuideForwardDirection;
			right = new Vector3(-forward.z, 0, forward.x);
			left = -right;
			
			width = 0.01f;
			height = 0.07f;
			
			GL.Color(new Color(0.9f,0.9f,0.9f, 1));
			
			for(i=0; i<m_nGuideVertexCount-1; i++)
			{
				// V runs from 0.01 along the line in steps of 1/count, and U spans 0 to 0.5 across
				// the line.
				GL.TexCoord3(0, i / (float)m_nGuideVertexCount + s, 0);
				GL.Vertex(m_sGuideLineVertex[i] + right * height + up * width);
			
				GL.TexCoord3( 0.5f, i / (float)m_nGuideVertexCount + s, 0);
				GL.Vertex(m_sGuideLineVertex[i] + left * height + up * width);
			
				GL.TexCoord3(0.5f, (i + 1) / (float)m_nGuideVertexCount + s, 0);
				GL.Vertex(m_sGuideLineVertex[i+1] + left * height + up * width);
			
				GL.TexCoord3(0, (i + 1) / (float)m_nGuideVertexCount + s, 0);
				GL.Vertex(m_sGuideLineVertex[i+1] + right * height + up * width);				
			}
		}


		// The aim line's sideways offset comes from the stored ball and target positions.
		forward = new Vector3(m_sTargetPosition.x - m_sBallPosition.x, 0, m_sTargetPosition.z - m_sBallPosition.z).normalized;
		right = new Vector3(-forward.z, 0, forward.x);
		left = -right;
		
		width = 0.02f;
		height = 0.08f;
		

		GL.Color(Color.white);
		
		for(i=0; i<m_nVertexCount-1; i++)
		{
			GL.TexCoord3(0, i / (float)m_nVertexCount + s, 0);
			GL.Vertex(m_sLineVertex[i] + right * height + up * width);
		
			GL.TexCoord3( 0.5f, i / (float)m_nVertexCount + s, 0);
			GL.Vertex(m_sLineVertex[i] + left * height + up * width);
		
			GL.TexCoord3(0.5f, (i + 1) / (float)m_nVertexCount + s, 0);
			GL.Vertex(m_sLineVertex[i+1] + left * height + up * width);
		
			GL.TexCoord3(0, (i + 1) / (float)m_nVertexCount + s, 0);
			GL.Vertex(m_sLineVertex[i+1] + right * height + up * width);				
		}
		
		GL.Color(new Color(1,1,1, 0.5f));
		
		for(i=0; i<m_nVertexCount_ForIntro-1; i++)
		{
			GL.TexCoord3(0, i / (float)m_nVertexCount_ForIntro + s, 0);
			GL.Vertex(m_sLineVertexFotIntro[i] + right * height + up * width);
		
			GL.TexCoord3( 0.5f, i / (float)m_nVertexCount_ForIntro + s, 0);
			GL.Vertex(m_sLineVertexFotIntro[i] + left * height + up * width);
		
			GL.TexCoord3(0.5f, (i + 1) / (float)m_nVertexCount_ForIntro + s, 0);
			GL.Vertex(m_sLineVertexFotIntro[i+1] + left * height + up * width);
		
			GL.TexCoord3(0, (i + 1) / (float)m_nVertexCount_ForIntro + s, 0);
			GL.Vertex(m_sLineVertexFotIntro[i+1] + right * height + up * width);				
		}		



		GL.End();
		GL.PopMatrix();		
	}

	public void ClearVertexForIntro ()
	{
		m_nVertexCount_ForIntro = 0;
	}
	public void SetPuttingLineForIntro(Vector3 targetpos)
	{
		int i;
		
		m_sTargetPositionForIntro = targetpos;
		
		Vector3 guideforward;
		
		/// 공과 타겟의 방향벡터


		guideforward = new Vector3(m_sTargetPositionForIntro.x - m_sBallPosition.x, 0, m_sTargetPositionForIntro.z - m_sBallPosition.z).normalized;
		
		float dist = CUtilPlugin.Instance.GetDistXZ(m_sBallPosition, targetpos);

		// One point per 0.1 units, including the start, capped at 301. For example, 2.35 units
		// gives (int)23.5 + 1 = 24 points, the last at 2.3.
		m_nVertexCount_ForIntro = Mathf.Min(MAX_LINEVERTEX, (int)(dist * 10) + 1);
		
		for(i=0; i<m_nVertexCount_ForIntro; i++)
		{
			m_sLineVertexFotIntro[i] = m_sBallPosition + guideforward * 0.1f * i;
			m_sLineVertexFotIntro[i].y = CTerrain.Instance().GetTerrainHeight(m_sBallPosition + guideforward * 0.1f * i);
		}		
	}

	public void SetPuttingLine ( Vector3 ballpos, Vector3 targetpos )
	{
		m_sBallPosition = ballpos;
		m_sTargetPosition = targetpos;		
		
		int i;
		
		Vector3 guideforward;
		
		/// 공과 타겟의 방향벡터
		guideforward = new Vector3(m_sTargetPosition.x - m_sBallPosition.x, 0, m_sTargetPosition.z - m_sBallPosition.z).normalized;
		float dist = CUtilPlugin.Instance.GetDistXZ(ballpos, targetpos);

		m_nVertexCount = 	Mathf.Min(MAX_LINEVERTEX, (int)(dist * 10) + 1);
		

		
		
		Vector3 holepos = CTerrain.Instance().GetHolePos();
		float holeheight = CTerrain.Instance().GetHoleHeightOut();
		for(i=0; i<m_nVertexCount; i++)
		{
			m_sLineVertex[i] = ballpos + guideforward * 0.1f * i;
			
			float d = CUtilPlugin.Instance.GetDistXZ(m_sLineVertex[i], holepos);
			// Points within 0.05 of the hole's edge are pinned at hole height plus ball radius, so
			// the line dips into the cup instead of following the terrain there.
			if(d < gs.CConst.HOLE_RADIUS+0.05f)
			{
				m_sLineVertex[i].y = holeheight + gs.CConst.BALL_RADIUS;
			}
			else
			{
				m_sLineVertex[i].y = CTerrain.Instance().GetTerrainHeight(ballpos + guideforward * 0.1f * i);
			}
		}		
		
	}
	
	public void SetDrawPuttingLine( bool aDrawGuideLine )
	{
		m_bDrawGuide = aDrawGuideLine;
	}
	
	
	/// 처음에 퍼팅 가이드 라인이 있는 경우 한번 초기화 해줘야한다.
	public void InitPuttingGuideLine ()
	{
		m_bDrawGuide = false;
		m_nGuideVertexCount = 0;
		m_sGuideForwardDirection = Vector3.forward;
	}

	public void SetPuttingGuideLine ()
	{
		m_bDrawGuide = true;
		int i;		
		// The guide follows the ball-to-target direction but is sized by the distance to the hole.
		m_sGuideForwardDirection = new Vector3(m_sTargetPosition.x - m_sBallPosition.x, 0, m_sTargetPosition.z - m_sBallPosition.z).normalized;
		/// 홀과의 거리
		
		Vector3 holepos = CTerrain.Instance().GetHolePos();
		
		float dist = CUtilPlugin.Instance.GetDistXZ(m_sBallPosition, holepos);

		///10cm across
		m_nGuideVertexCount = CUtilPlugin.Instance.GetMinMaxRestriction((int)((dist + 0.5f) * 10) + 1, m_nVertexCount, MAX_LINEVERTEX);
		
		float holeheight = CTerrain.Instance().GetHoleHeightOut();
		
		for(i=0; i<m_nGuideVertexCount; i++)
		{
			m_sGuideLineVertex[i] = m_sBallPosition + m_sGuideForwardDirection * 0.1f * i;
			
			float d = CUtilPlugin.Instance.GetDistXZ(m_sGuideLineVertex[i], holepos);
			if(d < gs.CConst.HOLE_RADIUS+0.05f)
			{
				m_sGuideLineVertex[i].y = holeheight + gs.CConst.BALL_RADIUS;
			}
			else
			{
				m_sGuideLineVertex[i].y = CTerrain.Instance().GetTerrainHeight(m_sBallPosition + m_sGuideForwardDirection * 0.1f * i);
			}
		}
	}
	/// <summary>
	/// Returns the XZ of the aim line's end point, or (0,0) if no points have been set.
	/// </summary>
	public Vector2 GetLastLineVertex()
	{
		if ( m_nVertexCount > 0 )
		{
			return new Vector2( m_sLineVertex[m_nVertexCount-1].x , m_sLineVertex[m_nVertexCount-1].z );
		}
		
		return new Vector2(0,0);
	}
}
