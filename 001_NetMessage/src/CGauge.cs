/*
 * Computes the numbers behind the current player's swing bar gauge: the power percent from elapsed
 * swing time, the half-widths of each impact zone around the impact moment, and a gauge factor
 * type chosen from the ball's terrain, skill and lie. It also computes the slope angles at the
 * ball and the control-zone radius. The one scene instance is reached through Instance, which
 * binds the terrain on first access. SetGaugeFactorType should run before SetImpactZoneTime,
 * GetMaxDistPercent and GetMinDistPercent, because they index CGaugeData tables by
 * m_eGaugeFactorType. CatchImpactZone reads the half-times that SetImpactZoneTime stored. Bar
 * timing scales with the club: the top of the bar is at GetBarGaugeTopTime and the impact moment
 * is at twice that.
 */
using UnityEngine;
using NetMessage;
using gs;

public class CGauge : MonoBehaviour 
{
	/// <summary>
	/// Found lazily by Instance; Init runs only on the access that first fills it.
	/// </summary>
	private static CGauge s_Instance = null;

	private CTerrain	m_pTerrain	= null;

	public bool m_bEnable = false;
	public bool	m_bEnableRender = true;

	private float UI_SIZE_RATIO = 0.00113256f;

	private int		m_nPointCount = 0;
	private float	m_fPowerPercent = 0.0f;
	private float	m_fLastPowerPercent = 0.0f;

	private float	m_fLastMuligunPowerPercent = 0.0f;

	/// <summary>
	/// Cap on the power percent used by CheckFixedPowerTime; SerPowerFixedUse resets it to 100.
	/// </summary>
	private float   m_fPowerFixedPercent;
	private bool	m_bUsePowerFix = false;

    private float   m_fAccuracyTime = 0.0f;	
    private float   m_fImpactTime = 0.0f;

	private GAUGEFACTORTYPE m_eGaugeFactorType;

	private IMPACTZONE	m_eImpactZone;
	private bool		m_bShotRecoveryInvoked = false;

	private float   m_fImpactZoneRatio = 0.0f;

	/// <summary>
	/// Half-widths in seconds, one per IMPACTZONE and indexed by the enum's integer value.
	/// CatchImpactZone scans them from IZ_PERFECT to IZ_GOOD as nested bands, the widest last.
	/// </summary>
	private float[] m_fGaugeZoneHalfTime = new float[5];	

	private int		m_nImpactGaugeRadius = 0;
    private float   m_fSlopeFB = 0.0f;
    private float   m_fSlopeLR = 0.0f;
    private float   m_fControlZoneRadius = 0.0f;

	public Texture[] m_ImpactGaugeTexture;

	Vector2 m_sBallPos;
	float	m_fCursorRotateAngle = 0.0f;

    private Vector3 m_sGaugeCenterPos;
    private Vector3 m_sGaugeXDirection;
    private Vector3 m_sGaugeYDirection;
    private float   m_fGaugeSize;

    private static float[] fControl_ClubFactor = { 1.5f, 1.2f, 1f, 1f, 0.8f };

	public float LastMuligunPowerPecent
	{
		get { return m_fLastMuligunPowerPercent; }
		set { m_fLastMuligunPowerPercent = value; }
	}

	public float PowerFixedPercent
	{
		get { return m_fPowerFixedPercent; }
		set { m_fPowerFixedPercent = value; }
	}

	public bool	UsePowerFix
	{
		get { return m_bUsePowerFix; }
	}

	public static CGauge Instance
	{
		get 
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(CGauge)) as CGauge;
				
				s_Instance.Init();
			}
			
			return s_Instance;
		}
	}

	

	private void Init()
	{
		m_pTerrain = CTerrain.Instance();
	}


	public float GetPowerPercent()
	{
		return m_fPowerPercent;
	}

	public float GetLastPowerPercent()
	{
		return m_fLastPowerPercent;
	}

	public float GetAccuracyTime()
	{
		return m_fAccuracyTime;
	}

	public float GetImpactTime()
	{
		return m_fImpactTime;
	}
	public gs.GAUGEFACTORTYPE GetGaugeFactorType ()
	{
		return m_eGaugeFactorType;
	}

	public IMPACTZONE GetImpactZone()
	{
		return m_eImpactZone;
	}

	public void SetImpactZone( IMPACTZONE zone )
	{
		m_eImpactZone = zone;
	}

	public float GetImpactZoneRatio()
	{
		return m_fImpactZoneRatio;
	}

	public float GetImpactZoneHalfTime(IMPACTZONE impactzone)
	{
		return m_fGaugeZoneHalfTime[(int)impactzone];
	}

	/// <summary>
	/// Reads the max or min table for the given zone and factor type. For the local player it then
	/// pulls the value toward the fairway maximum by the club-option penalty ratio. Example: table
	/// 60, fairway max 80, penalty 0.5 gives 60 + 20 × 0.5 = 70.
	/// </summary>
	public float GetDistPercent(IMPACTZONE impactzone, gs.GAUGEFACTORTYPE gaugeFactoryType, bool isMax )
	{
	    float returnValue = 0f;

		if( isMax )
		{
			returnValue = CGaugeData.Instance.fImpactZoneMaxDistPercent[(int)impactzone, (int)gaugeFactoryType];
		}
		else
		{
			returnValue = CGaugeData.Instance.fImpactZoneMinDistPercent[(int)impactzone, (int)gaugeFactoryType];
		}



		// 체거리 초과위한 페널티
		CPlayer zPlayer = CPlayerManager.CurPlayerInstance();
		if (zPlayer != null && zPlayer.IsMyPlayer()) 
		{
			float fnormalable = CGaugeData.Instance.fImpactZoneMaxDistPercent[(int)impactzone, (int)gs.GAUGEFACTORTYPE.GF_FAIRWAY];
			float penalty = Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionPenaltyRatio();

			// 인거리 초과
			if( penalty > 0 && penalty <= 1 && fnormalable > returnValue )
			{
				returnValue += (fnormalable - returnValue) * penalty;
			}
		}

		return returnValue;
	}
	/// <summary>
	/// Same penalty rule as GetDistPercent, but the factor type is the one SetGaugeFactorType last
	/// stored.
	/// </summary>
	public float GetMaxDistPercent(IMPACTZONE impactzone)
	{
		float returnValue = CGaugeData.Instance.fImpactZoneMaxDistPercent[(int)impactzone, (int)m_eGaugeFactorType];

		// 체거리 초과위한 페널티
		CPlayer zPlayer = CPlayerManager.CurPlayerInstance();
		if (zPlayer != null && zPlayer.IsMyPlayer()) 
		{
			float fnormalable = CGaugeData.Instance.fImpactZoneMaxDistPercent[(int)impactzone, (int)gs.GAUGEFACTORTYPE.GF_FAIRWAY];
			float penalty = Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionPenaltyRatio();

			// 인거리 초과
			if( penalty > 0 && penalty <= 1 && fnormalable > returnValue )
			{
				returnValue += (fnormalable - returnValue) * penalty;
			}
		}

		return returnValue;
	}

	/// <summary>
	/// Min-table counterpart of GetMaxDistPercent; the penalty still pulls toward the fairway
	/// maximum, not the fairway minimum.
	/// </summary>
	public float GetMinDistPercent(IMPACTZONE impactzone)
	{
		float returnValue = CGaugeData.Instance.fImpactZoneMinDistPercent[(int)impactzone, (int)m_eGaugeFactorType];

		// 체거리 초과위한 페널티
		CPlayer zPlayer = CPlayerManager.CurPlayerInstance();
		if (zPlayer != null && zPlayer.IsMyPlayer()) 
		{
			float fnormalable = CGaugeData.Instance.fImpactZoneMaxDistPercent[(int)impactzone, (int)gs.GAUGEFACTORTYPE.GF_FAIRWAY];
			float penalty = Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionPenaltyRatio();

			// 인거리 초과
			if( penalty > 0 && penalty <= 1 && fnormalable > returnValue )
			{
				returnValue += (fnormalable - returnValue) * penalty;
			}
		}

		return returnValue;
	}
	/// <summary>
	/// The radius is stored unscaled and multiplied by GUI_SCALE here, so it compares against
	/// screen-scaled positions; a radius of 0 disables the test.
	/// </summary>
	public bool   IsImpactArea(Vector2 sPosition)
	{
		if (m_nImpactGaugeRadius == 0)
			return false;

		return (Vector2.Distance(m_sBallPos, sPosition) <= (m_nImpactGaugeRadius * CConst.GUI_SCALE));
	}

	public Vector2 GetBallPos()
	{
		return m_sBallPos;
	}

    public float GetSlopeFB()
    {
        return m_fSlopeFB;
    }
    public float GetSlopeLR()
    {
        return m_fSlopeLR;
    }
    public float GetControlZoneRadius()
    {
        return m_fControlZoneRadius;
    }

    /// <summary>
    /// On an obstacle lie both slopes are zero. Otherwise each slope strips from the terrain normal
    /// its component along one horizontal axis, then measures the angle of what remains against the
    /// other axis. The angle minus 90 degrees is the slope, so flat ground (normal straight up)
    /// gives acos(0) = 90 and a slope of 0.
    /// </summary>
    public void SetSlope()
    {
        CPlayer player = CPlayerManager.CurPlayerInstance();

        TERRAINGROUP terraingroup = player.GetBallTerrainGroup();
        if (terraingroup == TERRAINGROUP.TG_OBSTACLE)
        {
            m_fSlopeFB = 0f;
            m_fSlopeLR = 0f;
        }
        else
        {
            Vector3 targetpos = Target.Instance.GetPinPosition();
            Vector3 ballpos = player.GetBallSourcePosition();

            Vector3 terrainnormal = CTerrain.Instance().GetTerrainNormalFromBall(ballpos);

            // 볼과 핀의 xz평면 normalize된 벡터
            Vector3 Targetline_ballnpin_xz = CUtilPlugin.Instance.GetVectorXZ(targetpos - ballpos).normalized;

            // 샷방향의 왼쪽 방향벡터
            Vector3 Targetline_chipdirection = new Vector3(0f - targetpos.z + ballpos.z, 0f, targetpos.x - ballpos.x).normalized;

            // Cross(line, Cross(normal, line)) equals the normal minus its part along the unit
            // target line.
            Vector3 terrainzhwitness = Vector3.Cross(terrainnormal, Targetline_ballnpin_xz);
            Vector3 terrainyathwitness = Vector3.Cross(Targetline_ballnpin_xz, terrainzhwitness);

            // 샷방향 좌우 방향기울기
            m_fSlopeLR = (Mathf.Acos(Vector3.Dot(Targetline_chipdirection, terrainyathwitness)) * CConst.R2D) - 90f;

            // The same construction about the sideways axis, so the front-back slope ignores
            // left-right tilt.
            Vector3 terrainxhwitness = Vector3.Cross(terrainnormal, Targetline_chipdirection);
            Vector3 terrainyathwitness2 = Vector3.Cross(Targetline_chipdirection, terrainxhwitness);

            // 샷방향 앞뒤 방향기울기
            m_fSlopeFB = (Mathf.Acos(Vector3.Dot(Targetline_ballnpin_xz, terrainyathwitness2)) * CConst.R2D) - 90f;
        }

        // The control radius is refreshed every time the slopes are set.
        SetControlZone();
    }
    /// <summary>
    /// The radius is the club distance times the nice-shot fraction (m_fNiceGoodShot × 2 / 100),
    /// times a control factor from control minus power, times a stamina factor, times a club-option
    /// or item factor.
    /// </summary>
    public void SetControlZone()
    {
        CPlayer player = CPlayerManager.CurPlayerInstance();

        // calculation of contol zone
        float refclubdist = player.GetClubDist();

        int str = player.GetPlayerStat(eABILITY_TYPE.ABT_POWER);
        int cp = player.GetPlayerStat(eABILITY_TYPE.Control);

        int stamina = player.GetPlayerStat(eABILITY_TYPE.ABT_SPIRIT);

        float niceshot = CShotScript.Instance.m_CShotSetData.m_fNiceGoodShot * 2 * 0.01f;

        // calculation of control points
        int maxplus = CShotScript.Instance.m_CShotControlSetData.m_nCPPlusMax;
        int maxminus = CShotScript.Instance.m_CShotControlSetData.m_nCPMinusMax;
        // Control minus power, clamped to [maxminus, maxplus], selects the piece of the curve
        // below.
        int deltasc = CUtilPlugin.Instance.GetMinMaxRestriction(cp - str, maxminus, maxplus);

        // control percent
        float percentmax = 1f;
        // A negative delta subtracts a negative term, so the zone grows when m_fCPMinus is
        // positive. Up to maxplus / 2 (integer division) the zone shrinks by m_fCPPlus1 per point,
        // and beyond that by m_fCPPlus2. Example: maxplus 20, delta 14 gives 1 − 10 × CPPlus1/100
        // − 4 × CPPlus2/100.
        if( deltasc < 0 ) 
            percentmax = 1f - deltasc * CShotScript.Instance.m_CShotControlSetData.m_fCPMinus * 0.01f;
        else if( deltasc < maxplus / 2 )
            percentmax = 1f - deltasc * CShotScript.Instance.m_CShotControlSetData.m_fCPPlus1 * 0.01f;
        else
            percentmax = 1f - (maxplus / 2) * CShotScript.Instance.m_CShotControlSetData.m_fCPPlus1 * 0.01f - (deltasc - maxplus / 2) * CShotScript.Instance.m_CShotControlSetData.m_fCPPlus2 * 0.01f;

        // Stamina relative to what the power stat needs, capped at 1; a power of 0 counts as full
        // stamina, so nothing divides by zero.
        float staminapercent = (str == 0 ? 1f  : Mathf.Min(1f, stamina / (str * CStatData.Instance.fStamina_Needs)));
		// Blends by fStamina_Factor F: full stamina gives 1 and none gives 1 − F. Example: F 0.2
		// and stamina 0.5 give 0.9.
		float finalstaminapercent = 1f - CStatData.Instance.fStamina_Factor + CStatData.Instance.fStamina_Factor * staminapercent;

        float factoryshotpercent = 1f;

        if( player.IsMyPlayer() )
        {
            factoryshotpercent += Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.Control);
        }

		// 아이템 효과
		int nUseItemEffectValue = player.GetUseItemEffectValue( eITEM_EFFECT_TYPE.CONTROLLBLIND );
		// The item replaces the factor rather than adding to it, so any club-option bonus is
		// dropped. Example: value 30 gives 0.7.
		if( nUseItemEffectValue > 0 )
		{
			factoryshotpercent = 1f - 0.01f * nUseItemEffectValue;
		}

		// Target is told on every call whether the item is active, so its state is cleared as well
		// as set.
		Target.Instance.SetControlZoneUseItemState( nUseItemEffectValue > 0 );

        m_fControlZoneRadius = refclubdist * niceshot * percentmax * finalstaminapercent * factoryshotpercent;
    }
    public void SetImpactGaugeArea()
    {

    }
	/// <summary>
	/// A base type comes from the terrain group; the first matching rule below then overrides it,
	/// in order. Rough-shot on a floating lie is tested before the semi-rough and heavy-rough
	/// terrain tests, and the plain lie states apply only when no earlier skill rule matched.
	/// </summary>
	public void	SetGaugeFactorType()
	{
		CPlayer player = CPlayerManager.CurPlayerInstance();

		if (player == null)
			return;

		bool isSkilluse = player.IsSkillUse();
		gs.SKILL curskill = player.GetCurSkill();

		TERRAINGROUP ballterraingroup = player.GetBallTerrainGroup();

		// A terrain group missing from the dictionary throws KeyNotFoundException.
		m_eGaugeFactorType = CConst.GAUGEFACTORTYPEDICTIONARY[ballterraingroup];

		if (isSkilluse && curskill == gs.SKILL.SKILL_BACKSPINBUNKERSHOT)
		{
			m_eGaugeFactorType = GAUGEFACTORTYPE.GF_BUNKERSHOT;
		}
		else if (isSkilluse && curskill == gs.SKILL.SKILL_ROUGHSHOT && player.GetBallExtraState() == BALLEXTRASTATE.BEG_ROUGHFLOAT)
		{
			m_eGaugeFactorType = GAUGEFACTORTYPE.GF_SEMIROUGHFLOATSHOT;
		}
		else if (isSkilluse && curskill == gs.SKILL.SKILL_ROUGHSHOT && ballterraingroup == TERRAINGROUP.TG_SEMIROUGH)
		{
			m_eGaugeFactorType = GAUGEFACTORTYPE.GF_SEMIROUGHSHOT;
		}
		else if (isSkilluse && curskill == gs.SKILL.SKILL_ROUGHSHOT && ballterraingroup == TERRAINGROUP.TG_HEAVYROUGH)
		{
			m_eGaugeFactorType = GAUGEFACTORTYPE.GF_HEAVYROUGHSHOT;
		}
		else if (player.GetBallExtraState() == BALLEXTRASTATE.BES_BUNKEREGG)
		{
			m_eGaugeFactorType = GAUGEFACTORTYPE.GF_BUNKEREGG;
		}
		else if (player.GetBallExtraState() == BALLEXTRASTATE.BEG_ROUGHFLOAT)
		{
			m_eGaugeFactorType = GAUGEFACTORTYPE.GF_SEMIROUGHFLOAT;
		}
	}


	/// <summary>
	/// Fills m_fGaugeZoneHalfTime. Perfect, good, normal and miss come from millisecond constants.
	/// Nice is scaled from the gauge data by impact stat, stamina, club option and items, then
	/// capped at the good zone's width.
	/// </summary>
	public void SetImpactZoneTime()
	{
		CPlayer player = CPlayerManager.CurPlayerInstance();

		gs.CLUBTYPE clubtype = player.GetClubType();
		int str = player.GetPlayerStat(eABILITY_TYPE.ABT_POWER);
		int impact = player.GetPlayerStat(eABILITY_TYPE.Impact);

		int stamina = player.GetPlayerStat( NetMessage.eABILITY_TYPE.ABT_SPIRIT );

		// percent
		int deltaimpact = CUtilPlugin.Instance.GetMinMaxRestriction(impact - str, -50, 30);
		float impactpercent = 1f;
		if( deltaimpact < 0 )
			impactpercent = 1f + deltaimpact * 0.01f;
		else if( deltaimpact < 15 )
			impactpercent = 1f + deltaimpact / 15f;
		else
			impactpercent = 2f + (deltaimpact - 15) / 30f;

		float staminapercent = (str == 0 ? 1f  : Mathf.Min(1f, stamina / (str * CStatData.Instance.fStamina_Needs)));
		float finalstaminapercent = 1f - CStatData.Instance.fStamina_Factor + CStatData.Instance.fStamina_Factor * staminapercent;

        // calculation of impact zone time
		float nicezonetimeorigin = CGaugeData.Instance.fNiceZoneTime[(int)m_eGaugeFactorType];
		float nicezonetimeclubfactor = CGaugeData.Instance.fNiceZoneTimeClubFactor[(int)m_eGaugeFactorType, (int)clubtype];

		// The table time is in milliseconds; it is converted to seconds below, together with the
		// fixed zones.
		float nicezonetime = nicezonetimeorigin * nicezonetimeclubfactor * impactpercent * finalstaminapercent;

		m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_PERFECT] = CConst.GAUGE_IMPACT_PERFECTZONE_HALFTIME * 0.001f;
		m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_GOOD] = CConst.GAUGE_IMPACT_GOODZONE_MAXHALFTIME * 0.001f;
		m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_NORMAL] = CConst.GAUGE_IMPACT_NORMALZONE_HALFTIME * 0.001f;
		m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_MISS] = CConst.GAUGE_IMPACT_MISSZONE_HALFTIME * 0.001f;

		m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_NICE] = nicezonetime * 0.001f;

		float factoryshotpercent = 1f;

		if( player.IsMyPlayer() )
		{
			factoryshotpercent += Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.Impact);
		}

		m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_NICE] *= factoryshotpercent;

		float perfectzonefactoryshotpercent = 1f;

		if( player.IsMyPlayer() )
		{
			perfectzonefactoryshotpercent += Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionShotgaugeRatio(eABILITY_TYPE.Spin);
		}

		int nUseItemEffectValue = player.GetUseItemEffectValue( eITEM_EFFECT_TYPE.IMPACTZONETIME );
        int nUseGodLevelSpeedItemEffectValue = player.GetUseItemEffectValue(eITEM_EFFECT_TYPE.GOD_LEVEL_SPEED );
		// The god-level speed item makes nice as wide as good and takes precedence over the
		// impact-zone item. The impact-zone item instead widens nice by its percent, for example
		// 20 gives ×1.2.
		if( nUseGodLevelSpeedItemEffectValue > 0)
		{
			m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_NICE] = m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_GOOD];
		}
        else if (nUseItemEffectValue > 0)
		{
			m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_NICE] *= (1 + 0.01f * nUseItemEffectValue);
		}

		int nUsePerfectZoneTimeItemEffectValue = player.GetUseItemEffectValue( eITEM_EFFECT_TYPE.PERFECTZONETIME );
		if( nUsePerfectZoneTimeItemEffectValue > 0  )
		{
			// This item value replaces the multiplier as a raw number rather than a percent, so a
			// value of 2 doubles the perfect half-time and drops the club-option spin bonus.
			perfectzonefactoryshotpercent = nUsePerfectZoneTimeItemEffectValue;
		}

		m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_PERFECT] *= perfectzonefactoryshotpercent;

		// 최소값 설정(최대존보다 현재 완전존이 커서는 안된다)
		m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_NICE] = Mathf.Min(m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_GOOD], m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_NICE]);


		if( CEngine.Instance.m_bTestLog )
			Singleton<LogManager>.Instance.LogError( "impactzone : " + Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem + ", " + nUsePerfectZoneTimeItemEffectValue + ", " + m_fGaugeZoneHalfTime[(int)IMPACTZONE.IZ_PERFECT] );
	}

	/// <summary>
	/// Measures how far the swing time lands from the impact moment. The first band from perfect to
	/// good that contains it wins. The ratio is its position inside that band, from the previous
	/// zone's edge to this one's. Example: edges 0.05 and 0.1 with a distance of 0.075 give 0.5;
	/// perfect always gives 0.
	/// </summary>
	public bool CatchImpactZone(float swingtime)
	{
		float maxtime = GetBarGaugeImpactTime();

		float deltaswingtime = Mathf.Abs(swingtime - maxtime);

		m_bShotRecoveryInvoked = false;
		for (int i = (int)IMPACTZONE.IZ_PERFECT; i <= (int)IMPACTZONE.IZ_GOOD; i++)
		{
			if (deltaswingtime < m_fGaugeZoneHalfTime[i])
			{
				m_eImpactZone = (IMPACTZONE)i;
				m_fImpactZoneRatio = (m_eImpactZone == IMPACTZONE.IZ_PERFECT) ? 0 : ((deltaswingtime - m_fGaugeZoneHalfTime[i - 1]) / (m_fGaugeZoneHalfTime[i] - m_fGaugeZoneHalfTime[i - 1]));

				return true;
			}
		}
		// Past the good band nothing is assigned, so the zone and ratio from the previous catch
		// remain.
		return false;
	}

	/// <summary>
	/// Power restarts at the blank lead-in time read on the upswing curve, so the bar does not
	/// begin at zero time.
	/// </summary>
	public void	ResetTime()
	{
		SetPowerTime(GetBarGaugeStartBlankTime(), true);
		SetAccuracyTime(0f);
		SetImpactTime(0f);
		m_bShotRecoveryInvoked = false;
	}

    public void		SetImpactTime(float impacttime)
    {
        m_fImpactTime = impacttime;
    }

    public void		SetAccuracyTime(float accuracytime)
    {
        m_fAccuracyTime = accuracytime;
    }

	/// <summary>
	/// Below 90% of the top time, power is scaled so that 90% reads 100, for example 45 gives 50,
	/// and clamped to [-100, 100]; from 90% on it is 100.
	/// </summary>
	public float GetPowerPercentFromPowerCurve( float timepercent )
	{
		// Ball이 차징된 시간이 맥스세팅된 퍼센트 타임보다 낮을 경우 파워곡선에 따른 파워를 적용하여 준다.
		if( timepercent < 90f )
		{
			return CUtilPlugin.Instance.GetMinMaxRestriction( timepercent * 100f / 90f, -100f, 100f );
		}
		else
		{
			return 100;
		}
	}

	/// <summary>
	/// Upswing reads the time as a percent of the top time through the power curve. Downswing
	/// mirrors the time past the top so that power falls linearly from 100 at the top to 0 at
	/// impact. With impact at twice the top time, a time of 1.5 × top gives 50.
	/// </summary>
	public void		SetPowerTime(float powertime, bool upswing)
	{
        float talltime = GetBarGaugeTopTime();
        float impacttime = GetBarGaugeImpactTime();

        if (upswing)
        {
            m_fPowerPercent = GetPowerPercentFromPowerCurve( powertime * 100.0f / talltime );
        }
        else
        {
            powertime = talltime - (powertime - talltime) * talltime / (impacttime - talltime);

			// 파워곡선 적용하지 않음
	        m_fPowerPercent = powertime * 100.0f / talltime;
        }
	}

	/// <summary>
	/// Once power reaches the cap it is clamped to the cap, and true reports that the cap was hit.
	/// </summary>
	public bool	CheckFixedPowerTime()
	{
		bool overunit = (m_fPowerFixedPercent <= m_fPowerPercent);
		if ( overunit ) {
			m_fPowerPercent = m_fPowerFixedPercent;
		}

		return overunit;
	}
	public void	SerPowerFixedUse(bool isUse)
	{
		m_bUsePowerFix = isUse;
		// Goes through Instance rather than this, so the cap is reset on the scene instance that
		// Instance finds.
		Instance.PowerFixedPercent = 100.0f;

		if (UI_BarGauge.Instance != null) {
			UI_BarGauge.Instance.InitPowerFixedItem();
		}
	}

	public void		SetPowerPercent( float powerpercent )
	{
		m_fPowerPercent = powerpercent;
	}

	public void		InitLastPowerPercent()
	{
		m_fLastPowerPercent = 0.0f;
	}

	/// <summary>
	/// Keeps the current power so GetLastPowerPercent still returns it after later calls change
	/// m_fPowerPercent.
	/// </summary>
	public void		SetLastPowerPercent()
	{
		m_fLastPowerPercent = m_fPowerPercent;
	}

	public void EnableRender( bool enable )
	{
		m_bEnableRender = enable;
	}

	public void EnablePowerGauge( bool enable )
	{
		m_bEnable = enable;
	}

	public void SetPowerGaugeUI( Vector3 ballpos, Vector3 targetpos )
	{
		CPlayer player = CPlayerManager.CurPlayerInstance();

		// Only putting draws anything here; other shots leave the UI untouched.
		if( player.IsPutting() )
		{
			CPuttingLine.Instance.SetPuttingLine( ballpos, targetpos );
		}
	}

	/// <summary>
	/// The PW, AW and SW club types select the long, middle and short putt top times; every other
	/// club uses the normal top time.
	/// </summary>
	public float	GetBarGaugeTopTime()
	{
		gs.CLUBTYPE clubtype = CPlayerManager.CurPlayerInstance().GetClubType();

		if( clubtype == gs.CLUBTYPE.CT_PW )
		{
			return CConst.BARGAUGE_TOPTIME_LONGPUTT;
		}
		else if( clubtype == gs.CLUBTYPE.CT_AW )
		{
			return CConst.BARGAUGE_TOPTIME_MIDDLEPUTT;
		}
		else if( clubtype == gs.CLUBTYPE.CT_SW )
		{
			return CConst.BARGAUGE_TOPTIME_SHORTPUTT;
		}

		return CConst.BARGAUGE_TOPTIME_NORMAL;
	}

	/// <summary>
	/// Impact is exactly twice the top time, the value that both SetPowerTime and CatchImpactZone
	/// depend on.
	/// </summary>
	public float	GetBarGaugeImpactTime()
	{
		return GetBarGaugeTopTime() * 2.0f;
	}

	public float	GetBarGaugeStartBlankTime()
	{
		return GetBarGaugeTopTime() * CConst.BARGAUGE_STARTBLANKTIMERATIO;
	}
}
