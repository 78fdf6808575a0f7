/*
 * Drives a player model's appearance. It keeps mesh and texture indices for each fashion slot plus
 * a skin colour index, marks them dirty, and in LateUpdate rebuilds the fashion parts and
 * recolours skin and face-cloth materials. Update runs a blink timer that shifts the face texture
 * offset on the face materials found by the last fashion rebuild. SetFashionInfo must be called
 * first, because it sets the loaded flag and the object that rebuilds and animation lookups use.
 * The stat getters read the local player through RoomManager rather than this object, then pass
 * those values to CStatData.
 */
using System;
using System.Linq;

using UnityEngine;
using gs;
using NetMessage;

public class CPlayerBase : MonoBehaviour
{
	protected bool m_bResourceLoaded = false;
	protected GameObject m_sPlayerObject = null;
	protected int m_nPlayerType = -1;
	private bool m_bFashionChanged = false;
	/// <summary>
	/// Indexed by FASHIONTYPE. SetFashionInfo replaces both arrays with the caller's array
	/// references, so later slot changes write into the caller's arrays.
	/// </summary>
	private int[] m_nFashionMeshType = new int[(int)FASHIONTYPE.FT_COUNT];
	private int[] m_nFashionTextureType = new int[(int)FASHIONTYPE.FT_COUNT];
	private int m_nSkinColorType = 1;
	private bool m_bSkinColorChanged = false;
	private string[] m_sAnimationName = new string[(int)PLAYERANIMATION.PA_COUNT];

	private bool m_bEnableBlink = false;
	/// <summary>
	/// Blink timer: a positive value is the seconds left with eyes open, and zero or below counts
	/// the closed phase downward.
	/// </summary>
	private float m_fNextBlinkTime = -1.0f;
	private float m_fPrevBlinkTime = -1.0f;
	private Material m_sFaceClothMat = null;
	private Material m_sFaceSkinMat = null;

	public void SetFashionChanged( bool aFashionChanged )
	{
		m_bFashionChanged = aFashionChanged;
	}

	public void SetSkinColorChanged( bool aSkinColorChanged )
	{
		m_bSkinColorChanged = aSkinColorChanged;
	}

	public void SetFashionInfo( bool loadresource,  int playertype, int[] fashionmeshtype, int[] fashiontexturetype )
	{
		m_bResourceLoaded = loadresource;
		m_nPlayerType = playertype;
		m_nFashionMeshType = fashionmeshtype;
		m_nFashionTextureType = fashiontexturetype;

		// Uses the child named "PlayerObject" when it exists, otherwise this GameObject itself.
		m_sPlayerObject = (transform.Find("PlayerObject") != null) ? transform.Find("PlayerObject").gameObject : gameObject;
	}

	public Color SetSkinColorfromIdx( int colorIdx )
	{
		// The index is 1-based. For example, 1 maps to entry 0, while 0 becomes -1, is logged, and
		// falls back to entry 0.
		colorIdx--;
		if( colorIdx <0 || colorIdx >= gs.CConst.MAX_CREATE_CHAR_SKINCOLOR )
		{
			Singleton<LogManager>.Instance.LogUnity( "Over Color index" + colorIdx );
			colorIdx = 0;
		}
		return Singleton<CreateChar2Mgr>.Instance.mCurCreateChar.skinColor[colorIdx];
	}

	public Color SetSkinColorSpecfromIdx( int colorIdx )
	{
		colorIdx--;
		if( colorIdx <0 || colorIdx >= gs.CConst.MAX_CREATE_CHAR_SKINCOLOR )
		{
			Singleton<LogManager>.Instance.LogUnity( "Over Color index" + colorIdx );
			colorIdx = 0;
		}
		return Singleton<CreateChar2Mgr>.Instance.mCurCreateChar.skinSpec[colorIdx];
	}

	public float SetSkinShininessfromIdx( int colorIdx )
	{
		colorIdx--;
		if( colorIdx <0 || colorIdx >= gs.CConst.MAX_CREATE_CHAR_SKINCOLOR )
		{
			Singleton<LogManager>.Instance.LogUnity( "Over Color index" + colorIdx );
			colorIdx = 0;
		}
		return Singleton<CreateChar2Mgr>.Instance.mCurCreateChar.skinShininess[colorIdx];
	}

	public Color SetSkinColorEmisivfromIdx( int colorIdx )
	{
		colorIdx--;
		if( colorIdx <0 || colorIdx >= gs.CConst.MAX_CREATE_CHAR_SKINCOLOR )
		{
			Singleton<LogManager>.Instance.LogUnity( "Over Color index" + colorIdx );
			colorIdx = 0;
		}
		return Singleton<CreateChar2Mgr>.Instance.mCurCreateChar.skinEmisive[colorIdx];
	}

	public void SetSkinColor( int skincolortype )
	{
		m_nSkinColorType = skincolortype;
		m_bSkinColorChanged = true;
	}

	public void SetHairType( int hairmeshtype, int hairtexturetype )
	{
		m_nFashionMeshType[(int)FASHIONTYPE.FT_HAIR] = hairmeshtype;
		m_nFashionTextureType[(int)FASHIONTYPE.FT_HAIR] = hairtexturetype;
		// ChangeFashion stores the same values again and marks both fashion and skin as dirty.
		ChangeFashion( FASHIONTYPE.FT_HAIR, m_nFashionMeshType[(int)FASHIONTYPE.FT_HAIR], m_nFashionTextureType[(int)FASHIONTYPE.FT_HAIR] );
	}

	public void SetFaceType( int facemeshtype )
	{
		// The face slot always uses texture type 1.
		ChangeFashion(FASHIONTYPE.FT_FACE, facemeshtype, 1 );
	}

	public void ChangeFashion( FASHIONTYPE fashiontype, int fashionmeshtype, int fashiontexturetype )
	{
		m_nFashionMeshType[(int)fashiontype] = fashionmeshtype;
		m_nFashionTextureType[(int)fashiontype] = fashiontexturetype;
		m_bFashionChanged = true;
		// Skin is marked dirty as well. LateUpdate rebuilds fashion before skin, so newly
		// generated parts are recoloured in the same frame.
		m_bSkinColorChanged = true;
	}

	#region unityCallback
	public void Update()
	{
		// Trace: when the open time runs out, the eyes close and the timer is set to 0. Once it
		// drops below -0.08 (about 0.08 s closed), the eyes reopen and a new open time is chosen.
		// That time is 0.2 s with a 1-in-5 chance if the previous interval was over 1 s, otherwise
		// 4 to 6 s. Because 0.2 is not over 1, a quick double blink never chains into a third.
		float fPrevTime = Time.smoothDeltaTime;
		if( m_fNextBlinkTime > 0.0f )
		{
			m_fNextBlinkTime -= fPrevTime;
			if( m_fNextBlinkTime < 0.0f )
			{
				SetBlink( false );
				m_fNextBlinkTime = 0.0f;
			}
		}
		else
		{
			m_fNextBlinkTime -= fPrevTime;
			if( m_fNextBlinkTime < -0.08f )
			{
				SetBlink( true );
				m_fNextBlinkTime = m_fPrevBlinkTime > 1.0f && UnityEngine.Random.Range( 0, 5 ) == 0 ? 0.2f : UnityEngine.Random.Range(4.0f, 6.0f);
				m_fPrevBlinkTime = m_fNextBlinkTime;
			}
		}
	}

	public void LateUpdate()
	{
		// Fashion must refresh before skin, since the rebuild can replace the materials that skin
		// colouring writes to.
		if( m_bFashionChanged == true )
		{
			RefreshFashionChange();
		}
		if ( m_bSkinColorChanged )
		{
			RefreshSkinColorChange();
		}
	}
	#endregion

	#region PlayerSet
	public void RefreshFashionChange()
	{
		if( !m_bFashionChanged )
		{
			return;
		}
		m_bFashionChanged = false;
		if( m_bResourceLoaded )
		{
			// The same snapshot of the hierarchy is passed to the generator for each slot and then
			// scanned for face materials.
			Transform[] bones = m_sPlayerObject.GetComponentsInChildren<Transform>();
			for( int i = 0; i < (int)FASHIONTYPE.FT_COUNT; i++ )
			{
				CPlayerManager.GeneratePlayerFashion( m_nPlayerType, (gs.FASHIONTYPE)i, m_nFashionMeshType[i], m_nFashionTextureType[i], m_nFashionMeshType[(int)FASHIONTYPE.FT_FACE], m_nFashionMeshType[(int)FASHIONTYPE.FT_HAIR], m_nFashionTextureType[(int)FASHIONTYPE.FT_HAIR],
					m_sPlayerObject, bones, false );
			}

			// Cleared so blinking only targets materials found in this rebuild. If none are found,
			// blinking stays off.
			m_sFaceClothMat = m_sFaceSkinMat = null;
			m_bEnableBlink = false;

			foreach( Transform face in bones )
			{
				// Only objects whose names start with "C" but not "CLUB" count as face parts.
				if (!face.name.StartsWith( "C" ) || face.name.StartsWith( "CLUB" ) )
				{
					continue;
				}
				if( face.gameObject.GetComponent<Renderer>() == null )
				{
					continue;
				}
				foreach( Material matFace in face.gameObject.GetComponent<Renderer>().materials )
				{
					// Only "PB" materials with a SKIN_ or CLOTH_ prefix take part in blinking. If
					// several match, the last one found wins.
					if( matFace.name.Contains( "PB" ) )
					{
						if( matFace.name.StartsWith( "SKIN_" ) )
						{
							m_sFaceSkinMat = matFace;
							m_bEnableBlink = true;
						}
						else if( matFace.name.StartsWith( "CLOTH_" ) )
						{
							m_sFaceClothMat = matFace;
							m_bEnableBlink = true;
						}
					}
				}
			}
		}
	}

	public void SetBlink( bool open )
	{
		if( m_bResourceLoaded && m_bEnableBlink == true )
		{
			if( m_sFaceClothMat != null )
				m_sFaceClothMat.mainTextureOffset = new Vector2( open ? 0.0f : 0.5f, 0.0f );
			if( m_sFaceSkinMat != null )
				m_sFaceSkinMat.mainTextureOffset = new Vector2( open ? 0.0f : 0.5f, 0.0f );
		}
	}

	public void RefreshSkinColorChange()
	{
		if( !m_bSkinColorChanged )
		{
			return;
		}
		m_bSkinColorChanged = false;
		if( m_bResourceLoaded )
		{
			// All four lookups share the same 1-based index and the same out-of-range fallback to
			// entry 0.
			Color skincolor = SetSkinColorfromIdx( m_nSkinColorType );
			Color skinspec = SetSkinColorSpecfromIdx( m_nSkinColorType );
			Color skinemisive = SetSkinColorEmisivfromIdx( m_nSkinColorType );
			float skinshininess = SetSkinShininessfromIdx( m_nSkinColorType );
			// SKIN_ materials take the indexed colours. PB cloth is tinted 0.87 grey for type 4
			// (white otherwise) and gets 0.11 grey emission for type 1 (black otherwise).
			Color normalEmisive = new Color(0.0f, 0.0f, 0.0f, 0.0f);
			Color standardEmisive = new Color(0.11f, 0.11f, 0.11f, 0.0f);
			Color defaultFace = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			Color redFace = new Color(0.87f, 0.87f, 0.87f, 1.0f);

			// Scans from this object rather than m_sPlayerObject, and colours every SKIN_
			// material, not only PB ones.
			Transform[] bones = gameObject.GetComponentsInChildren<Transform>();
			foreach( Transform face in bones )
			{
				if ( !face.name.StartsWith("C") || face.name.StartsWith("CLUB") )
				{
					continue;
				}
				if ( face.gameObject.GetComponent<Renderer>() == null )
				{
					continue;
				}
				
				foreach( Material matFace in face.gameObject.GetComponent<Renderer>().materials )
				{
					if (matFace.name.StartsWith( "SKIN_" ))
					{
						matFace.SetColor("_Color", skincolor);
						matFace.SetColor("_Emission", skinemisive);
						matFace.SetColor("_SpecColor", skinspec);
						matFace.SetFloat("_Shininess", skinshininess);
					}
					else if ( matFace.name.StartsWith("CLOTH_") && matFace.name.Contains("PB") )
					{
						matFace.SetColor("_Color", m_nSkinColorType == 4 ? redFace : defaultFace);
						matFace.SetColor("_Emission", m_nSkinColorType == 1 ? standardEmisive : normalEmisive);
					}
				}
			}
		}
	}

	public void SetAnimationName()
	{
		if( m_bResourceLoaded )
		{
			// Each slot takes the first clip whose name contains its partial name. A slot with no
			// match keeps its previous value, which is null at first.
			for( int i = 0; i < (int)PLAYERANIMATION.PA_COUNT; i++ )
			{
				foreach( AnimationState anim in m_sPlayerObject.GetComponent<Animation>() )
				{
					if( anim.name.Contains( CConst.ANIMATION_PARTIALNAME[i] ) )
					{
						m_sAnimationName[i] = anim.name;
						break;
					}
				}
			}
		}
	}

	public void SetAnimationCullingType( AnimationCullingType cullingtype )
	{
		m_sPlayerObject.GetComponent<Animation>().cullingType = cullingtype;
	}
	#endregion

	#region Get Properties
	public int GetPlayerStat( eABILITY_TYPE abilitytype )
	{
		// Reads the local player's totals, not anything stored on this instance.
		return Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility()[(int)abilitytype];
	}

	public short[] GetPlayerStat()
	{
		return Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
	}

	public short[] GetPlayerMaxStat()
	{
		return Singleton<RoomManager>.Instance.MyPlayer.GetMaxTotalAbility();
	}

	public int GetPlayerLevel()
	{
		return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
	}

	public eCHAR_GRADE GetPlayerGrade()
	{
		return (eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
	}

	public int GetPlayerType() { return m_nPlayerType; }
	/// <summary>
	/// Zero-pads to two digits, so type 3 gives "C03".
	/// </summary>
	public string GetPlayerTypeString() { return ( string.Format( "C{0:00}", m_nPlayerType ) ); }
	public GameObject GetGameObject() { return m_sPlayerObject; }
	public Transform GetTransform() { return m_sPlayerObject.transform; }
	public Animation GetAnimation() { return m_sPlayerObject.GetComponent<Animation>(); }
	public string GetAnimationName( PLAYERANIMATION ani ) 
	{
		// Values at or above PA_COUNT return an empty string instead of indexing the array.
		if( ani >= PLAYERANIMATION.PA_COUNT )
		{
			return string.Empty;
		}
		return m_sAnimationName[(int)ani];
	}

	public float GetAbilityDriverDistanceMeter()
	{
		// Driver distance is the only factor here that uses level as well as the stat totals.
		return CStatData.Instance.GetAbilityDriverDistanceMeter( GetPlayerStat(), GetPlayerLevel() );
	}
	public float GetImpactStatFactor()
	{
		return CStatData.Instance.GetImpactStatFactor( GetPlayerStat() );
	}
	public float GetControlStatFactor()
	{
		return CStatData.Instance.GetControlStatFactor( GetPlayerStat() );
	}
	public float GetAbilityAccurateShotPercent() { return CStatData.Instance.GetAbilityAccurateShotPercent( GetPlayerStat() ); }
	/// <summary>
	/// Skill combines the stat totals with the grade cast from m_MyInfo.
	/// </summary>
	public float GetAbilitySkill() { return CStatData.Instance.GetAbilitySkill( GetPlayerStat(), GetPlayerGrade() ); }
	#endregion
}
