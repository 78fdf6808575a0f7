/*
 * Draws a ribbon behind the club head by rebuilding the mesh on this object's MeshFilter each time
 * UpdateSwingTrail is called. SetSwingTrail places the object at the player and clears any old
 * trail. Each update then appends the club-head position, drops samples older than effecttime, and
 * fills the gaps between samples with arcs around a fixed pivot. Instance finds the scene's
 * component and runs Init on first access.
 */
using UnityEngine;

public class CSwingTrail : MonoBehaviour 
{
	private static CSwingTrail s_Instance = null;

	public static CSwingTrail Instance 
	{
		get { 
			if (s_Instance == null) 
			{
				// A CSwingTrail must exist in the loaded scene; if none does, the Init call on the
				// next line throws.
				s_Instance = FindObjectOfType(typeof(CSwingTrail)) as CSwingTrail;
				s_Instance.Init();
			}
			return s_Instance;
		}
	}

	const int SLERPCOUNT = (5);

	MeshFilter m_sMeshFilter;
	Mesh m_sMesh;

	Vector3[] m_sVertex;
	Vector2[] m_sUV;
	int[] m_nTriangle;
	Color[] m_sColor;

	Vector3 m_sCenterPos;

	int m_nFromIndex;
	int m_nToIndex;
	int m_nTrailCount;
	float m_fPrevTime;
	/// <summary>
	/// Sample times and positions, stored relative to transform.position, live between m_nFromIndex
	/// and m_nToIndex. The buffer fills forward without wrapping, so once 256 slots are used,
	/// updates stop until a reset.
	/// </summary>
	float[] m_fTrailTime = new float[256];
	Vector3[] m_sTrailPos = new Vector3[256];

	public void Init()
	{
		m_sMeshFilter = gameObject.GetComponent<MeshFilter>();
		m_sMesh = m_sMeshFilter.mesh;

		ResetSwintTrail();
	}

	public void EnableRender(bool enable)
	{
		renderer.enabled = enable;
	}

	public bool IsEnableRender()
	{
		return renderer.enabled;
	}
	
	public void SetSwingTrail(Vector3 playerpos)
	{
		// This is the arc pivot, 1.2 units above the object's origin. With identity rotation, the
		// stored world offsets line up with the mesh's local axes apart from scale.
		m_sCenterPos = new Vector3(0f, 1.2f, 0f);
		transform.position = playerpos;
		transform.rotation = Quaternion.Euler(Vector3.zero);
		
		ResetSwintTrail();
	}

	public void ResetSwintTrail()
	{
		// Setting triangles to null hides the trail, and an m_nFromIndex of -1 makes the next
		// update start a new trail from its first sample.
		if(m_sMesh.triangles != null)
		{
			m_sMesh.triangles = null;
		}
		m_nFromIndex = -1;
		m_nToIndex = -1;
		m_fPrevTime = 0f;
	}

	public void UpdateSwingTrail(Vector3 curclubheadpos, float effecttime)
	{
		if(effecttime <= 0f)
		{
			ResetSwintTrail();
			return;
		}
		
		float curtime = Time.realtimeSinceStartup;

		if(m_nFromIndex < 0)
		{
			m_nFromIndex = 0;
			m_nToIndex = 0;
			m_fTrailTime[0] = curtime;
			m_sTrailPos[0] = curclubheadpos - transform.position;
			m_fPrevTime = curtime;
			return;
		}

		if(m_nFromIndex >= 256 || m_nToIndex + 1 >= 256)
		{
			return;
		}

		// Old samples are trimmed from the front, but at least one always remains. For example,
		// with effecttime 0.2 at curtime 10, samples taken before 9.8 are dropped.
		while(m_nFromIndex < m_nToIndex && m_fTrailTime[m_nFromIndex] < curtime - effecttime)
		{
			++m_nFromIndex;
		}

		float deltatime = curtime - m_fPrevTime;

		++m_nToIndex;
		m_fTrailTime[m_nToIndex] = curtime;
		m_sTrailPos[m_nToIndex] = curclubheadpos - transform.position;
		m_nTrailCount = (m_nToIndex - m_nFromIndex + 1);
		if(m_nTrailCount < 2)
		{
			return;
		}

		// Each of the m_nTrailCount-1 gaps is split into SLERPCOUNT steps, and each step adds an
		// inner and outer vertex pair plus two triangles. For example, 3 samples give 22 vertices
		// and 60 indices.
		m_sVertex = new Vector3[(m_nTrailCount - 1) * SLERPCOUNT * 2 + 2];
		m_sUV = new Vector2[(m_nTrailCount - 1) * SLERPCOUNT * 2 + 2];
		m_nTriangle = new int[(m_nTrailCount - 1) * SLERPCOUNT * 6];
		
		// Inner vertices sit 30% of the way from the sample toward the pivot, which gives the
		// ribbon its width. UV x is 1 on the inner edge and 0 on the outer edge, and UV y runs
		// from 0 at the oldest sample to 1 at the newest.
		m_sVertex[0] = m_sCenterPos * 0.3f + m_sTrailPos[m_nFromIndex] * 0.7f;
		m_sVertex[1] = m_sTrailPos[m_nFromIndex];
		m_sUV[0] = new Vector2(1f, 0f);
		m_sUV[1] = new Vector2(0f, 0f);

		Vector3 currentpos;
		Vector3 tmpcenterpoint;
		
		for(int i = 0; i < m_nTrailCount - 1; ++i)
		{
			for(int j = 0; j < SLERPCOUNT; ++j)
			{
				float lerprate = (j+1)/(float)SLERPCOUNT;
				float urate = ((i*SLERPCOUNT)+j+1)/(float)((m_nTrailCount-1)*SLERPCOUNT);
				Vector3 curpos = m_sTrailPos[m_nFromIndex+i] - m_sCenterPos;
				Vector3 nextpos = m_sTrailPos[m_nFromIndex+i+1] - m_sCenterPos;
				// Slerp on offsets from the pivot bends each gap into an arc around it instead of
				// a straight chord.
				currentpos = Vector3.Slerp(curpos, nextpos, lerprate)+m_sCenterPos;

				m_sVertex[((i*SLERPCOUNT)+j)*2+2] = m_sCenterPos * 0.3f + currentpos * 0.7f;
				m_sVertex[((i*SLERPCOUNT)+j)*2+3] = currentpos;
				m_sUV[((i*SLERPCOUNT)+j)*2+2] = new Vector2(1f, urate);
				m_sUV[((i*SLERPCOUNT)+j)*2+3] = new Vector2(0f, urate);
				
				// Quad k uses vertices 2k, 2k+1, 2k+3 and 2k+2, joining the previous step's pair
				// to this one's.
				m_nTriangle[((i*SLERPCOUNT)+j)*6+0] = ((i*SLERPCOUNT)+j)*2;
				m_nTriangle[((i*SLERPCOUNT)+j)*6+1] = ((i*SLERPCOUNT)+j)*2+1;
				m_nTriangle[((i*SLERPCOUNT)+j)*6+2] = ((i*SLERPCOUNT)+j)*2+3;
				m_nTriangle[((i*SLERPCOUNT)+j)*6+3] = ((i*SLERPCOUNT)+j)*2+3;
				m_nTriangle[((i*SLERPCOUNT)+j)*6+4] = ((i*SLERPCOUNT)+j)*2+2;
				m_nTriangle[((i*SLERPCOUNT)+j)*6+5] = ((i*SLERPCOUNT)+j)*2;
			}
		}
		// Clearing first keeps the old triangle indices from pointing past the new vertex array
		// while it is replaced.
		m_sMesh.Clear();
		m_sMesh.vertices = m_sVertex;
		m_sMesh.uv = m_sUV;
		m_sMesh.triangles = m_nTriangle;

		m_fPrevTime = curtime;
	}



}
