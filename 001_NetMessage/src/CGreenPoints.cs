/*
 * Shows a fixed cloud of particles over the green around the hole: one per 1-unit step in a 90 ×
 * 90 square centred on the hole, each coloured by its height relative to the hole. InitHole
 * samples the terrain and uploads the particles once. Update then resizes them as the camera's
 * distance to the hole changes and restarts their lifetime shortly before it expires. The renderer
 * draws only while both Enable and EnableRender are on, and each setter re-applies that rule.
 */
using UnityEngine;

/// <summary>
/// Green points.
/// </summary>
public class CGreenPoints : MonoBehaviour {
	/// <summary>
	/// Found lazily with no further setup; InitHole must run before the particles exist.
	/// </summary>
	private static CGreenPoints s_Instance = null;

	/// <summary>
	/// Side length of the square sampled around the hole centre.
	/// </summary>
	private const float CHECKSQUARESIZE = 90f;

	private const float POINTINTERVAL = 1f;
	private const float POINTSIZERATIO = 0.02f;

	private const int COLORSTEPCOUNT = 4;
	/// <summary>
	/// Height offsets from the hole, in ascending order, marking the four colour steps. Points
	/// below the first or above the last get the end colours; points between two steps get a linear
	/// blend.
	/// </summary>
	private float[] HEIGHTSTEP = {-0.225f, -0.075f, 0.075f, 0.225f};

	/// <summary>
	/// Lifetime in seconds given to every particle; a refresh is scheduled 3 seconds before it runs
	/// out.
	/// </summary>
	private const float LIFETIME = 1000f;

	/// <summary>
	/// Four RGB triples, one for each entry of HEIGHTSTEP, in the same order.
	/// </summary>
	private float[] POINTCOLORRGB = { 0f, 0.78f, 0.78f, 0f, 1f, 0f, 0.7f, 0.7f, 0f, 0.7f, 0f, 0f };
	
	private ParticleSystem.Particle[] m_sParticles;
	/// <summary>
	/// Camera-to-hole distance at the last resize; changes under 1 unit are ignored.
	/// </summary>
	private float m_fPrevCamHoleDist;

	private bool m_bEnable = false;
	private bool m_bEnableRender = false;

	private	float	m_fRefreshTime = 0f;

	public static CGreenPoints Instance
	{
		get
		{
			if( s_Instance == null )
			{
				s_Instance = FindObjectOfType( typeof( CGreenPoints ) ) as CGreenPoints;
			}
			return s_Instance;
		}
	}


	public void InitHole()
	{
		System.Collections.Generic.List<Vector3> listPoints = new System.Collections.Generic.List<Vector3>();

		Vector3 HolePos = CTerrain.Instance().GetHolePos();
		Vector3 HoleCenter = CTerrain.Instance().GetHoleCenterPos();
		Vector3 SquarePos = HoleCenter - new Vector3( CHECKSQUARESIZE * 0.5f, 0f, CHECKSQUARESIZE * 0.5f );

		float terrainheight = 0f;
		Vector3 terrainnormal = Vector3.up;
		gs.TERRAINTYPE terrainType = gs.TERRAINTYPE.TT_UNKNOWN;
		gs.TERRAINGROUP terraingroup = gs.TERRAINGROUP.TG_COUNT;

		int pointcount = 0;
		// Steps one unit at a time, so at most 90 × 90 = 8100 cells are tested; only green cells
		// become points, at the sampled terrain height.
		for( float i = SquarePos.x ; i < SquarePos.x + CHECKSQUARESIZE ; i++ )
		{
			for( float j = SquarePos.z ; j < SquarePos.z + CHECKSQUARESIZE ; j++ )
			{
				Vector3 fromSky = new Vector3( i, SquarePos.y, j );
				CTerrain.Instance().GetTerrainInfo( fromSky, out terrainheight, out terrainnormal, out terrainType, out terraingroup );

				if( terrainType == gs.TERRAINTYPE.TT_GREEN )
				{
					listPoints.Add( new Vector3( fromSky.x, terrainheight, fromSky.z ) );
					pointcount++;
				}
			}
		}

		// Sized to the green hits alone, so it can be empty when no green lies in the square.
		m_sParticles = new ParticleSystem.Particle[ pointcount ];

		int index = 0;
		foreach( Vector3 Point in listPoints )
		{
			m_sParticles[ index ].position = Point;

			if( Point.y < HolePos.y + HEIGHTSTEP[ 0 ] )
			{
				m_sParticles[ index ].color = new Color( POINTCOLORRGB[ 0 ], POINTCOLORRGB[ 1 ], POINTCOLORRGB[ 2 ], 1.0f );
			}
			else if( Point.y < HolePos.y + HEIGHTSTEP[ 1 ] )
			{
				// Example: with the hole at height 0, a point at −0.15 gives (−0.15 + 0.225) /
				// 0.15 = 0.5, halfway between the first and second colours.
				float ratio = ( Point.y - HolePos.y - HEIGHTSTEP[ 0 ] ) / ( HEIGHTSTEP[ 1 ] - HEIGHTSTEP[ 0 ] );
				m_sParticles[ index ].color = new Color( POINTCOLORRGB[ 0 ] * ( 1f - ratio ) + POINTCOLORRGB[ 3 ] * ratio
					, POINTCOLORRGB[ 1 ] * ( 1f - ratio ) + POINTCOLORRGB[ 4 ] * ratio, POINTCOLORRGB[ 2 ] * ( 1f - ratio ) + POINTCOLORRGB[ 5 ] * ratio, 1.0f );
			}
			else if( Point.y < HolePos.y + HEIGHTSTEP[ 2 ] )
			{
				float ratio = ( Point.y - HolePos.y - HEIGHTSTEP[ 1 ] ) / ( HEIGHTSTEP[ 2 ] - HEIGHTSTEP[ 1 ] );
				m_sParticles[ index ].color = new Color( POINTCOLORRGB[ 3 ] * ( 1f - ratio ) + POINTCOLORRGB[ 6 ] * ratio
					, POINTCOLORRGB[ 4 ] * ( 1f - ratio ) + POINTCOLORRGB[ 7 ] * ratio, POINTCOLORRGB[ 5 ] * ( 1f - ratio ) + POINTCOLORRGB[ 8 ] * ratio, 1.0f );
			}
			else if( Point.y < HolePos.y + HEIGHTSTEP[ 3 ] )
			{
				float ratio = ( Point.y - HolePos.y - HEIGHTSTEP[ 2 ] ) / ( HEIGHTSTEP[ 3 ] - HEIGHTSTEP[ 2 ] );
				m_sParticles[ index ].color = new Color( POINTCOLORRGB[ 6 ] * ( 1f - ratio ) + POINTCOLORRGB[ 9 ] * ratio
					, POINTCOLORRGB[ 7 ] * ( 1f - ratio ) + POINTCOLORRGB[ 10 ] * ratio, POINTCOLORRGB[ 8 ] * ( 1f - ratio ) + POINTCOLORRGB[ 11 ] * ratio, 1.0f );
			}
			else
			{
				m_sParticles[ index ].color = new Color( POINTCOLORRGB[ 9 ], POINTCOLORRGB[ 10 ], POINTCOLORRGB[ 11 ], 1.0f );
			}

			m_sParticles[ index ].size = 1f;
			m_sParticles[ index ].remainingLifetime = LIFETIME;
			m_sParticles[ index ].startLifetime = LIFETIME;

			index++;
		}


		m_fRefreshTime = Time.realtimeSinceStartup + LIFETIME - 3f;

		GetComponent< ParticleSystem >().SetParticles( m_sParticles, pointcount );
		GetComponent< ParticleSystem >().Play();

		// Starts with rendering allowed but disabled, so nothing shows until Enable(true).
		Enable( false );
		EnableRender( true );
	}

	public void Update()
	{
		if ( m_bEnable && m_bEnableRender )
		{
			RefreshSize();
		}
	}

	public void RefreshSize()
	{
		if( m_sParticles == null )
		{
			return;
		}

		// Tilts the whole cloud to the target slope angles when the free-round manager reports the
		// new version.
		if( Singleton< FreeRoundingMgr >.Instance.IsNewVer() )
		{
			transform.eulerAngles = new Vector3( Singleton< FreeRoundingMgr >.Instance.GetTargetFB(), 0f, Singleton< FreeRoundingMgr >.Instance.GetTargetLR() );
		}

		float CamHoleDist = Vector3.Distance( CTerrain.Instance().GetHolePos(), CameraManager.Instance.GetPos() );

		// A resize happens when the camera has moved more than 1 unit closer to or farther from
		// the hole, or when the lifetime timer has passed.
		bool bForceRefresh = Time.realtimeSinceStartup > m_fRefreshTime;
		bool bCamMoved = Mathf.Abs( CamHoleDist - m_fPrevCamHoleDist ) > 1f;
		if( bCamMoved || bForceRefresh )
		{
			m_fPrevCamHoleDist = CamHoleDist;

			// Grows with distance and is capped: 50 units gives min(0.8, 2) × 0.5 = 0.4, and at
			// 170 units or more the size is 1.
			float newsize = Mathf.Min( 0.3f + CamHoleDist * 0.01f, 2f ) * 0.5f;

			// A plain camera move only resizes. The timed path also resets lifetimes, reschedules
			// the timer and restarts the system so the particles do not expire.
			if( !bForceRefresh )
			{
				for( int i = 0 ; i < m_sParticles.Length ; i++ )
				{
					m_sParticles[ i ].size = newsize;
				}
				GetComponent< ParticleSystem >().SetParticles( m_sParticles,  m_sParticles.Length );
			}
			else
			{
				for( int i = 0 ; i < m_sParticles.Length ; i++ )
				{
					m_sParticles[ i ].size = newsize;
					m_sParticles[ i ].remainingLifetime = LIFETIME;
					m_sParticles[ i ].startLifetime = LIFETIME;
				}

				m_fRefreshTime = Time.realtimeSinceStartup + LIFETIME - 3f;

				GetComponent< ParticleSystem >().SetParticles( m_sParticles, m_sParticles.Length );
				GetComponent< ParticleSystem >().Play();
			}
		}
	}

	public void Enable( bool enable )
	{
		// Turning on from off resizes first, so a camera move made while hidden is applied before
		// the points show.
		if ( !m_bEnable && enable )
		{
			RefreshSize();
		}

		m_bEnable = enable;
		GetComponent< ParticleSystem >().GetComponent< Renderer >().enabled = ( m_bEnable && m_bEnableRender );
	}

	public void EnableRender( bool enable )
	{
		m_bEnableRender = enable;
		GetComponent< ParticleSystem >().GetComponent< Renderer >().enabled = ( m_bEnable && m_bEnableRender );
	}
}
