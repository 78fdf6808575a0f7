/// <summary>
/// Simulates a golf ball's flight, rolling and bounces over the course in fixed time steps, stores
/// each step in trace arrays, and plays those arrays back to drive the visible ball. It is a lazily
/// created singleton. InitHole or SetPlayer bind the player, ball and hole conditions, SetPosition
/// places the ball at rest, and StartPhysics seeds the ball and clears the counters. UpdatePhysics
/// then calls DoMove repeatedly; DoMove dispatches to DoFly or DoRoll, which call DoTerrainBound or
/// DoObjectBound on contact and append each live step to the records. ReplayPhysics reads the
/// records by elapsed time to move the ball and fire sounds, effects and trail fades. RunSimulate
/// reuses DoMove in flat mode to search for the launch speed that reaches a given distance.
/// </summary>
public class CPhysics
{
	/// <summary>
	/// Caches the terrain and utility singletons that the physics steps query. The constructor is
	/// private, so an instance can only be created through Instance.
	/// </summary>
	private CPhysics()
	{
		m_pTerrain = CTerrain.Instance();
		m_pUtil = CUtil.Instance;
    }

    /// <summary>
    /// Controls whether DoFly reads wind direction and speed from the terrain; when false, both are
    /// treated as zero.
    /// </summary>
    public bool bWind
    {
        get
        {
            return b_withWind;
        }
        set
        {
            b_withWind = value;
        }
    }

	static CPhysics s_Instance = null;
	/// <summary>
	/// The instance is created on the first read, and every later read returns that same object.
	/// </summary>
	public static CPhysics Instance
	{
		get
		{
			if (s_Instance == null)
				s_Instance = new CPhysics();
			return s_Instance;
		}
	}

    private CPlayer m_pPlayer;

	private CBall m_pBall;
	private CTerrain m_pTerrain;
	private CUtil m_pUtil;

	public bool m_bIsObOrWaterCamera;
	/// <summary>
	/// Set by StartPhysics and RestartPhysics and cleared when a replay ends or SetPosition runs.
	/// While it is set, the GetCur* accessors read the trace records at the replay offset instead
	/// of the live current-state fields.
	/// </summary>
	protected bool m_bPhysicsStart;
	
	/// <summary>
	/// Start position of the shot. SetPosition writes it, StartPhysics copies it into the live
	/// position and into the shot info, and RestartPhysics reuses it.
	/// </summary>
	public UnityEngine.Vector3 m_sSourcePos = UnityEngine.Vector3.zero;
    public UnityEngine.Vector3 m_sHolepos = UnityEngine.Vector3.zero;

	/// <summary>
	/// Filled by StartPhysics with the launch parameters; the stop time, stop position and stop
	/// terrain fields are set to defaults there.
	/// </summary>
	public CShotInfo m_CShotInfo = new CShotInfo();

	// Cons & Inputs
	public float m_fTemperature;
	/// <summary>
	/// Humidity lowers the target distance in RunSimulate, and the temperature above feeds air
	/// density in DoFly; InitHole copies both from the terrain.
	/// </summary>
	public float m_fHumidity;
	/// <summary>
	/// Height of the cup floor. Hole-bottom detection and the clamps that keep the ball from
	/// sinking below the floor plus one radius both use it.
	/// </summary>
	public float m_fHoleHeightIn;
	
	// BallTraces
	public gs.TERRAINTYPE[] m_eTerrainTypeRecord = new gs.TERRAINTYPE[gs.CConst.BALL_TRACE_LENGTH];
	/// <summary>
	/// Trace arrays indexed by trace offset. Slot 0 is the resting position written by SetPosition,
	/// and each live DoMove writes the next slot. DoMove stops the ball once the offset reaches the
	/// last index, so an index never passes the array length.
	/// </summary>
	public UnityEngine.Vector3[] m_sBallPosRecord = new UnityEngine.Vector3[gs.CConst.BALL_TRACE_LENGTH];
	private float[] m_fHeightRecord = new float[gs.CConst.BALL_TRACE_LENGTH];
	private UnityEngine.Vector3[] m_sNormalRecord = new UnityEngine.Vector3[gs.CConst.BALL_TRACE_LENGTH];
	private float[] m_fBallRenderSpinPitchRecord = new float[gs.CConst.BALL_TRACE_LENGTH];
	
	/// <summary>
	/// Becomes true once UpdatePhysics sees the ball stopped. ReplayPhysics needs it before it can
	/// end or start the final trail fade.
	/// </summary>
	public bool m_bBallTraceEnd;
	/// <summary>
	/// Index of the last written trace slot; it also caps the replay offset so playback never reads
	/// past recorded data.
	/// </summary>
	public int m_nBallTraceOffset;

	/// <summary>
	/// Each entry is the trace offset at which a bound happened; the matching m_nBall*Count field
	/// says how many entries are valid. The guards compare against length minus one, so the last
	/// slot is never filled.
	/// </summary>
	public int[] m_nBallTerrainBoundIndexRecord = new int[gs.CConst.BALL_BOUND_TRACE_LENGTH];
	public int[] m_nBallObjectBoundIndexRecord = new int[gs.CConst.BALL_BOUND_TRACE_LENGTH];
    /// <summary>
    /// Sound index, clip, volume and effect arrays are parallel: entry i in each describes the same
    /// event, played when replay reaches trace offset m_nBallSoundIndexRecord[i].
    /// </summary>
    public int[] m_nBallSoundIndexRecord = new int[gs.CConst.BALL_BOUND_TRACE_LENGTH];

	public string[] m_eBallSoundClipRecord = new string[gs.CConst.BALL_BOUND_TRACE_LENGTH];
	public float[] m_fBallSoundVolumeRecord = new float[gs.CConst.BALL_BOUND_TRACE_LENGTH];
    public gs.INGAMEEFFECT[] m_eBallEffectRecord = new gs.INGAMEEFFECT[gs.CConst.BALL_BOUND_TRACE_LENGTH];
    /// <summary>
    /// Index of the next sound entry that ReplayPhysics will play; SetPosition resets it to 0.
    /// </summary>
    private int m_nCurReplaySound;

	/// <summary>
	/// Holds m_fCurTime of the last recorded step; ReplayPhysics ends one second after this and
	/// starts fading the trail two seconds before it.
	/// </summary>
	public float m_fBallTraceTime; // Ball change to stop state after this time
	
	private float m_fCurReplayTime; // Replay time (for present replay)
	protected int m_nCurReplayOffset; // Current replay ball trace index (for present replay)
    protected gs.TERRAINTYPE m_eCurTType;
	private bool m_bReplayEnd; // Replay end (for present replay)
    
	/// <summary>
	/// Counts of valid entries in the bound arrays above. The hole-bottom, out-of-bounds and water
	/// counts stay at 0 or 1, because only the first event of each kind is recorded.
	/// </summary>
	public int m_nBallTerrainBoundCount;
	public int m_nBallObjectBoundCount;
	public int m_nBallHoleBottomBoundCount;
	public int m_nBallOBThroughCount;
	public int m_nBallWaterThroughCount;

	public int m_nBallSoundCount;

	/// <summary>
	/// Trace offsets of the first hole-bottom bound, the first out-of-bounds step and the first
	/// water step, each meaningful only while its count is 1.
	/// </summary>
	public int m_nBallHoleBottomBoundIndexRecord;
	public int m_nBallOBThroughIndexRecord;
	public int m_nBallWaterThroughIndexRecord;

    /// <summary>
    /// Saved by StartPhysics only when save is true and FreeRoundingMgr reports IsNewVer; the
    /// parameterless StartPhysics relaunches from it.
    /// </summary>
    public ShotData mPrevShotData; 

	// Physics calculate local
	public float m_fCurTime; // Physics time (for present physics calculate)
	/// <summary>
	/// Simulation time left over after the last whole step, carried into the next UpdatePhysics
	/// call so steps stay uniform whatever the frame time.
	/// </summary>
	public float m_fRemainTerm; // Remain physics time (for present physics calculate)
	/// <summary>
	/// Set to -1 by StartPhysics so the first tree hit is never filtered; DoObjectBound ignores
	/// tree hits less than one second after the previous one.
	/// </summary>
	private float m_fLastTreeLeafBoundTime;
	
	/// <summary>
	/// Live state of the step in progress. In live mode DoMove loads these fields from CBall before
	/// a step and writes them back after it; in flat mode they alone carry the state between steps.
	/// </summary>
	private gs.BALLSTATE m_eCurBallState;
	private gs.BALLEXTRASTATE m_eCurBallExtraState = gs.BALLEXTRASTATE.BES_NONE;
	private UnityEngine.Vector3 m_sCurBallPos = UnityEngine.Vector3.zero;
	private UnityEngine.Vector3 m_sCurBallVelocity = UnityEngine.Vector3.zero;
	private UnityEngine.Vector3 m_sCurBallAccel = UnityEngine.Vector3.zero;
	private UnityEngine.Vector3 m_sCurBallSpin = UnityEngine.Vector3.zero;
	private float m_fCurBallRenderSpinPitch = 0.0f;
	private float m_fCurHeight = 0.0f;
	private UnityEngine.Vector3 m_sCurNormal = UnityEngine.Vector3.zero;
	private gs.TERRAINGROUP m_eCurTGroup;
	private float m_fCurHoleDistXZ;
	private gs.HOLEAREA m_eCurHoleArea = gs.HOLEAREA.HOLEAREA_NOTHOLEAREA;

	/// <summary>
	/// Per-step event flags. DoMove clears the terrain flag every step and the rest only in live
	/// mode; the bound methods set them, and DoMove turns them into record entries.
	/// </summary>
	private bool m_bCurBallTerrainBound;
	private bool m_bCurBallObjectBound;
	private bool m_bCurBallHoleBottomBound;
	/// <summary>
	/// Name of the sound for this step; an empty value means no sound entry is recorded, and in
	/// that case any effect is not recorded either.
	/// </summary>
	private string m_eCurBallSoundClip;
	private float m_fCurBallSoundVolume = 1.0f;
	/// <summary>
	/// IGE_COUNT acts as the "no effect" value; ReplayPhysics skips effect playback when it sees
	/// it.
	/// </summary>
	private gs.INGAMEEFFECT m_eCurBallEffect = gs.INGAMEEFFECT.IGE_COUNT;
	
	/// <summary>
	/// Latched on the first hole-bottom bound. It stops the hole-in sound and effect from
	/// repeating, disables the hole-bottom test in DoFly and blocks the roll-to-fly change in
	/// DoRoll.
	/// </summary>
	private bool m_bHoleBottomCollide;
	/// <summary>
	/// Latched on the first water bound. From then on DoFly zeroes velocity and acceleration, and
	/// replay hides the ball from the trace offset stored on the next line.
	/// </summary>
	public bool m_bWaterHazardIn;
    public int m_fWaterHazardInTraceOffset;

    // Other state flags
    private bool b_withWind = true;

	/// <summary>
	/// Must run before a shot: binds the player and ball, then copies weather and hole geometry
	/// from the terrain singleton into fields that the physics reads every step.
	/// </summary>
	public void InitHole(CPlayer kPlayer)
	{
		SetPlayer(kPlayer);

		m_fTemperature = CTerrain.Instance().m_fCurTemperature;
		m_fHumidity = CTerrain.Instance().m_fCurHumidity;
		m_sHolepos = CTerrain.Instance().GetHolePos();
		m_fHoleHeightIn = CTerrain.Instance().GetHoleHeightIn();
	}

	/// <summary>
	/// The ball taken from the player is the object that StartPhysics initialises, DoMove syncs
	/// with and ReplayPhysics moves.
	/// </summary>
	public void SetPlayer(CPlayer player)
	{
		m_pPlayer = player;
		m_pBall = player.GetBall();
	}

	/// <summary>
	/// Puts the ball at rest at pos and resets the replay bookkeeping. With replayshot true, the
	/// terrain query and the slot-0 write are skipped, so an existing trace stays intact for
	/// RestartPhysics to play again.
	/// </summary>
	public void SetPosition(UnityEngine.Vector3 pos, bool replayshot = false)
	{
		m_sSourcePos = pos;
		m_sCurBallPos = pos;
		m_eCurBallState = gs.BALLSTATE.BS_STOP;
		m_sCurBallVelocity = UnityEngine.Vector3.zero;
		m_fCurHoleDistXZ = CUtilPlugin.Instance.GetDistXZ(m_sHolepos, m_sCurBallPos);
		m_eCurTType = CTerrain.Instance().GetTerrainType(pos);
		m_eCurTGroup = CTerrain.Instance().GetTerrainGroupByTerrainType(m_eCurTType);

		if (!replayshot)
		{
			GetTerrainInfo(m_sCurBallPos, m_eCurBallState, m_sCurBallVelocity.magnitude, out m_fCurHeight, out m_sCurNormal, out m_eCurTType, out m_eCurTGroup, out m_eCurHoleArea);

			// Slot 0 is the replay's starting frame; its render pitch is the value held before the
			// reset on the following lines.
			m_sBallPosRecord[0] = m_sCurBallPos;
			m_fHeightRecord[0] = m_fCurHeight;
			m_sNormalRecord[0] = m_sCurNormal;
			m_eTerrainTypeRecord[0] = m_eCurTType;
			m_fBallRenderSpinPitchRecord[0] = m_fCurBallRenderSpinPitch;
		}

		// Clearing m_bPhysicsStart makes the accessors report these live values again until the
		// next StartPhysics or RestartPhysics.
		m_fCurBallRenderSpinPitch = 0.0f;
		m_fCurTime = 0.0f;
		m_fCurReplayTime = 0.0f;
		m_nCurReplayOffset = 0;
		m_nCurReplaySound = 0;
		m_bBallTraceEnd = false;
		m_bWaterHazardIn = false;
		m_fWaterHazardInTraceOffset = 0;
		m_bReplayEnd = false;
		m_bPhysicsStart = false;
	}

	/// <summary>
	/// Searches rings around aHolePos for a fairway point, starting at the radius aDistSeed and
	/// shrinking by 1 per ring. For example, a seed of 5 tries radii 5, 4, 3, 2 and 1. Points keep
	/// the hole's y. If no fairway is found, the last point tested is returned; a seed of 0 or less
	/// returns Vector3.zero.
	/// </summary>
	public UnityEngine.Vector3 GetPuttingModeStartPos(int aDistSeed, UnityEngine.Vector3 aHolePos)
	{
		float fDistSeed = aDistSeed;

		float HoleHeight = 0.0f;
		UnityEngine.Vector3 Normal = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
		gs.TERRAINTYPE type = gs.TERRAINTYPE.TT_SEMIROUGH_OB;
		gs.TERRAINGROUP group;
		gs.HOLEAREA area;
		UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
		float x = 0.0f;
		float y = 0.0f;
		// Random start angle in radians. The first ring only scans from here up to one full turn;
		// later rings start at 0 after the wrap below.
		float radiantemp = UnityEngine.Random.Range(0.0f, 6.2f);
		
		while (fDistSeed > 0.0f)
		{
			while (type != gs.TERRAINTYPE.TT_FAIRWAY)
			{
				x = UnityEngine.Mathf.Cos(radiantemp) * fDistSeed;
				y = UnityEngine.Mathf.Sin(radiantemp) * fDistSeed;

				pos = new UnityEngine.Vector3(aHolePos.x + x, aHolePos.y, aHolePos.z + y);
				GetTerrainInfo(pos, gs.BALLSTATE.BS_STOP, 0.0f, out HoleHeight, out Normal, out type, out group, out area);

				radiantemp += 0.01f;
				// 57.29578 is 180/π, so the test fires once the angle passes 360 degrees; the
				// angle then resets and the ring is abandoned.
				if(57.29578f * radiantemp > 360)
				{
					radiantemp = 0.0f;
					break;
				}
			}
			
			if (type == gs.TERRAINTYPE.TT_FAIRWAY)
			{
				break;
			}

			// The next ring is 1 unit closer to the hole; with 0.01-radian steps, each full ring
			// costs about 629 terrain queries.
			fDistSeed--;
		}

		return pos;
	}

	/// <summary>
	/// Same ring search around the cup position, but every ring starts at angle 0 and each
	/// candidate is lifted onto the terrain surface.
	/// </summary>
	public UnityEngine.Vector3 GetPuttingModeStartPos(int dist)
	{
		UnityEngine.Vector3 aHolePos = CTerrain.Instance().GetHoleCupPos();

        int fDistSeed = dist;

		float HoleHeight = 0.0f;
		UnityEngine.Vector3 Normal = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);
		gs.TERRAINTYPE type = gs.TERRAINTYPE.TT_SEMIROUGH_OB;
		gs.TERRAINGROUP group;
		gs.HOLEAREA area;
		UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
		float x = 0.0f;
		float y = 0.0f;
		float radiantemp = 0.0f; 
		
		while (fDistSeed > 0)
		{
			while (type != gs.TERRAINTYPE.TT_FAIRWAY)
			{
				x = UnityEngine.Mathf.Cos(radiantemp) * fDistSeed;
				y = UnityEngine.Mathf.Sin(radiantemp) * fDistSeed;

				pos = new UnityEngine.Vector3(aHolePos.x + x, aHolePos.y, aHolePos.z + y);
				GetTerrainInfo(pos, gs.BALLSTATE.BS_STOP, 0.0f, out HoleHeight, out Normal, out type, out group, out area);

				// Places the candidate one ball radius above the terrain height returned for that
				// point.
				pos.y = HoleHeight + gs.CConst.BALL_RADIUS;

				radiantemp += 0.01f;
				if(57.29578f * radiantemp > 360)
				{
					radiantemp = 0.0f;
					break;
				}
			}
			
			if (type == gs.TERRAINTYPE.TT_FAIRWAY)
			{
				break;
			}

			fDistSeed--;
		}
		
		return pos;
	}

	/// <summary>
	/// Bisects the launch speed until a flat-ground simulation lands within 0.1 of the target
	/// distance. The humidity scaling above multiplies destdist by 1.075 - 0.00125×humidity, so 60
	/// gives 1.0 and 0 gives 1.075. The simulation overwrites the live m_sCurBall* fields and
	/// m_nBallTerrainBoundCount.
	/// </summary>
	public void RunSimulate(bool usefixedspeed, float fixedspeed, float destdist, float maxdist, gs.CLUBTYPE clubkind, UnityEngine.Vector3 normal, bool isskilluse, CSkill skill, 
                            float balladdedsspininput, float balladdedclubangleinput, float balladdedattackangleinput,
	                        out float balldistresult, out float ballangleyresult, out float ballanglexzresult, out float ballspeedresult, out float balltspinresult, out float ballsspinresult)
	{
        //////////////// Humidity Power Control!!!!! ////////////////////
		destdist = destdist * ( 1.075f - (m_fHumidity * 0.00125f) );
		//////////////// Humidity Power Control!!!!!  ////////////////////

		float clubMaxSpeed = GetClubMaxBallSpeed(clubkind, maxdist);
		// Club speed and angle come from linear interpolation over the club's distance table,
		// clamped by GetClubMaxBallSpeed and GetClubAngle.
		float clubAngle = GetClubAngle(clubkind, maxdist);
		
		// In test-fly mode the distance input is divided by testFlyRate, while DoFly multiplies
		// each step's movement by that same rate.
		if (CEngine.Instance.testFly)
		{
			clubMaxSpeed = GetClubMaxBallSpeed(clubkind, maxdist/CEngine.Instance.testFlyRate);
			clubAngle = GetClubAngle(clubkind, maxdist/CEngine.Instance.testFlyRate);
		}
		
        // Attack angle per club is read from a table indexed by the club enum value.
        float attackAngle = gs.CConst.CLUBATTACKANGLE[(int)clubkind];
		float yAngle = clubAngle + attackAngle;
		// A putting player starts the simulation in the roll state instead of the fly state.
		bool isPutting = m_pPlayer.IsPutting();
		
		// The speed bracket starts as [0, club maximum], and the first guess is its midpoint.
		float speedMin = 0.0f;
        float speedMax = clubMaxSpeed;
        float speedMiddle = (speedMin + speedMax) * 0.5f;
        float speedResult = 0.0f;

		float tSpin = 0.0f;
		float sSpin = 0.0f;

		float fFlyDist;
		
        // A trouble-skill shot, or any club after CT_5W in the enum, starts on fairway; all others
        // start on TT_TGREEN. In flat mode that type and group select the friction and rebound
        // tables for the whole run.
        bool bSkillTouchTerrain = isskilluse && skill.m_eSkillType == gs.SKILLTYPE.SKILLTYPE_TROUBLE;
        gs.TERRAINTYPE start_ttype = (bSkillTouchTerrain || clubkind > gs.CLUBTYPE.CT_5W) ? gs.TERRAINTYPE.TT_FAIRWAY : gs.TERRAINTYPE.TT_TGREEN;
        gs.TERRAINGROUP start_tgroup = m_pTerrain.GetTerrainGroupByTerrainType(start_ttype);

        // The simulated ball starts at the origin, raised by one radius, so the result distance is
        // simply the XZ magnitude of the final position.
        UnityEngine.Vector3 start_pos = new UnityEngine.Vector3(0, gs.CConst.BALL_RADIUS, 0);
        // Because this is zero, tSpin is just the negated back spin and sSpin keeps its value
        // across iterations.
        float start_TEXTremaining = 0.0f;

        // Extra side spin and angle inputs are applied once, before the loop, so every iteration
        // uses the same launch angle and side spin.
        sSpin += balladdedsspininput;

        clubAngle += balladdedclubangleinput;
        attackAngle += balladdedattackangleinput;
		yAngle = clubAngle + attackAngle;

        // A fixed speed is converted into the search's units (3600 times the velocity units), and
        // the loop then breaks after its first run.
        if (usefixedspeed)
            speedMiddle = fixedspeed * 3600.0f;

        // Each iteration resets the whole live state and runs a complete flat simulation until the
        // ball stops.
        while (true)
        {
            speedResult = speedMiddle;

            m_eCurTType = start_ttype;
            m_eCurTGroup = start_tgroup;
            m_sCurBallPos = start_pos;

            // Back spin grows with speed and loft, and is negated to give top-spin sign.
            tSpin = -1.0f * GetClubBackSpin(speedResult, clubAngle) + start_TEXTremaining;
            sSpin = sSpin + start_TEXTremaining;
            
            // These are constants, not terrain wind. With them the sine of yAngle becomes the y
            // velocity and the cosine becomes x, so the shot heads along +X with no Z. For
            // example, at 30 degrees the components are 0.866 and 0.5 of the speed.
            float wind_x = 0.0f;
            float wind_z = 1.0f;

            float dirX = UnityEngine.Mathf.Sin(yAngle * gs.CConst.D2R);
            float dirZ = UnityEngine.Mathf.Cos(yAngle * gs.CConst.D2R);
            UnityEngine.Vector3 velocity = new UnityEngine.Vector3(speedResult / 3600 * dirZ * wind_z, speedResult / 3600 * dirX, speedResult / 3600 * dirZ * wind_x);
            m_sCurBallVelocity = velocity;
            // Requires a nonzero horizontal velocity, because MakeSpin divides by the XZ
            // magnitude.
            m_sCurBallSpin = MakeSpin(tSpin, sSpin, velocity);
            m_fCurBallRenderSpinPitch = 0.0f;
            m_nBallTerrainBoundCount = 0;
            m_sCurBallAccel = UnityEngine.Vector3.zero;
            m_eCurBallState = (isPutting ? gs.BALLSTATE.BS_ROLL : gs.BALLSTATE.BS_FLY);
            
            m_eCurBallExtraState = gs.BALLEXTRASTATE.BES_NONE;
            m_bCurBallTerrainBound = false;
            m_bCurBallObjectBound = false;
            m_bCurBallHoleBottomBound = false;
            m_eCurBallEffect = gs.INGAMEEFFECT.IGE_COUNT;
            
            float curunittime = gs.CConst.T_UNIT_SEC;
            m_fCurHeight = 0.0f;
            m_sCurNormal = normal;
            // Hole distance and area are set far and outside, so none of the cup logic applies to
            // the flat run.
            m_fCurHoleDistXZ = 1000.0f;
            m_eCurHoleArea = gs.HOLEAREA.HOLEAREA_OUTSIDE;
            
            // DoMove with isFlat true never queries the terrain or records trace data; it only
            // advances the live fields.
            while (m_eCurBallState != gs.BALLSTATE.BS_STOP)
				DoMove(true, curunittime);
            
            // check this movedist condition
            fFlyDist = CUtil.Instance.GetMagnitudeXZ(m_sCurBallPos);
			// A fast shot ending under 70 units away is treated as going too far, which pushes the
			// bisection toward lower speeds.
			if(speedResult > 200.0f && fFlyDist < 70.0f)
				fFlyDist = 999.0f;
            
            // Accept the speed when the distance is within 0.1 of the target, or when the speed
            // was fixed.
            if (usefixedspeed || System.Math.Abs(fFlyDist - destdist) < 0.1f )
            {
                speedMiddle = speedResult;
                break;
            }
            // Give up and keep the current speed when the target lies beyond reach at maximum
            // speed, or when the bracket is narrower than 0.1.
            if( (destdist > fFlyDist && clubMaxSpeed - speedMiddle < 0.1f) ||
                speedMax - speedMin < 0.1f)
            {
                speedMiddle = speedResult;
                break;
            }
            // Bisection step. For example, with the bracket [0, 200] and a guess of 100 that lands
            // at 150 against a target of 180, the bracket becomes [100, 200] and the next guess is
            // 150.
            if (destdist > fFlyDist)
			{
				speedMin = speedMiddle;
                speedMiddle = (speedMiddle + speedMax) * 0.5f;
			}
			else
			{
				speedMax = speedMiddle;
				speedMiddle = (speedMin + speedMiddle) * 0.5f;
			}
        }


        balldistresult = fFlyDist;
        ballangleyresult = yAngle;
        // Horizontal deflection angle in degrees from the final position, negated; it is nonzero
        // only when side spin moved the ball off the X axis.
        ballanglexzresult = -1.0f * UnityEngine.Mathf.Atan(m_sCurBallPos.z / m_sCurBallPos.x) * gs.CConst.R2D;
        // Dividing by 3600 returns the speed to the velocity units used by the ball.
        ballspeedresult = speedMiddle / 3600.0f;
        balltspinresult = tSpin;
        ballsspinresult = sSpin;
	}

    /// <summary>
    /// Relaunches the shot saved in mPrevShotData and does nothing when none has been saved.
    /// </summary>
    public void StartPhysics()
    {
        if (mPrevShotData == null)
            return;

		StartPhysics(mPrevShotData.mTargetpos, mPrevShotData.mYangle, mPrevShotData.mXzangle, mPrevShotData.mSpeed, mPrevShotData.mTspinamount, mPrevShotData.mSspinamount, mPrevShotData.mClubtype, mPrevShotData.mImpactzone, mPrevShotData.mSkilluse, mPrevShotData.mSkill);
    }

	/// <summary>
	/// Starts a live shot from m_sSourcePos, so SetPosition must come first. It initialises the
	/// ball and clears every trace and bound counter but not the trace arrays; slot 0 keeps what
	/// SetPosition wrote.
	/// </summary>
	public void StartPhysics(UnityEngine.Vector3 targetpos, float yangle, float xzangle, float speed, float tspinamount, float sspinamount, gs.CLUBTYPE clubtype, gs.IMPACTZONE impactzone, int skilluse, gs.SKILL skill, bool save = false)
	{
		if (save && Singleton<FreeRoundingMgr>.Instance.IsNewVer())
		{
			mPrevShotData = new ShotData(targetpos, yangle, xzangle, speed, tspinamount, sspinamount, clubtype, impactzone, skilluse, skill);
		}

		// Putting is decided by the club's group, not by the player's state.
		var clubGroup = CUtil.Instance.GetClubGroup(clubtype);
		var isPutting = clubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER;
		m_pBall.StartInitialStatus(targetpos, yangle, xzangle, speed, tspinamount, sspinamount, isPutting);
		
		m_nBallTraceOffset = 0;
		m_fBallTraceTime = 0.0f;
		m_nBallTerrainBoundCount = 0;
		m_nBallObjectBoundCount = 0;
        m_nBallSoundCount = 0;
		m_nBallHoleBottomBoundCount = 0;
        m_nBallOBThroughCount = 0;
		m_nBallWaterThroughCount = 0;

		m_fCurTime = 0.0f;
		m_fRemainTerm = 0.0f;
		// A negative value makes DoObjectBound accept the first tree hit regardless of m_fCurTime.
		m_fLastTreeLeafBoundTime = -1.0f;

        m_bPhysicsStart = true;
		m_bBallTraceEnd = false;

		m_bWaterHazardIn = false;
        m_fWaterHazardInTraceOffset = 0;
		m_bReplayEnd = false;
		m_bHoleBottomCollide = false;

		// The terrain query uses the state and velocity that SetPosition left (stopped, zero
		// speed), so the start terrain type reflects the resting ball.
		m_sCurBallPos = m_sSourcePos;
        GetTerrainInfo(m_sCurBallPos, m_eCurBallState, m_sCurBallVelocity.magnitude, out m_fCurHeight, out m_sCurNormal, out m_eCurTType, out m_eCurTGroup, out m_eCurHoleArea);
		m_fCurHoleDistXZ = CUtilPlugin.Instance.GetDistXZ(m_sHolepos, m_sCurBallPos);

		m_CShotInfo.m_fShotSwingTime = 0.0f;
		m_CShotInfo.m_fShotImpactTime = 0.0f;
		m_CShotInfo.m_fShotStopTime = 0.0f;
		m_CShotInfo.m_fShotSpeed = speed;
		m_CShotInfo.m_fShotYAngle = yangle;
		m_CShotInfo.m_fShotXZAngle = xzangle;
		m_CShotInfo.m_fShotTSpinAmount = tspinamount;
		m_CShotInfo.m_fShotSSpinAmount = sspinamount;
		m_CShotInfo.m_eShotClubType = clubtype;
		m_CShotInfo.m_sShotStartPos = m_sSourcePos;
		m_CShotInfo.m_sShotStopPos = UnityEngine.Vector3.zero;
		m_CShotInfo.m_sShotTargetPos = targetpos;
		m_CShotInfo.m_eShotImpactZone = impactzone;
		m_CShotInfo.m_eShotStartTerrainType = m_eCurTType;
		// Stop fields are given defaults here.
		m_CShotInfo.m_eShotStopTerrainType = gs.TERRAINTYPE.TT_SEMIROUGH_OB;
		m_CShotInfo.m_nShotSkillUse = skilluse;
		m_CShotInfo.m_eShotSkill = skill;
	}
	
	/// <summary>
	/// Rewinds playback without touching the recorded trace. SetPosition also clears
	/// m_bBallTraceEnd, so ReplayPhysics cannot finish until that flag is set again.
	/// </summary>
	public void RestartPhysics()
	{
		SetPosition(m_sSourcePos, true);
		m_bPhysicsStart = true;
	}

	/// <summary>
	/// Advances the simulation by whole fixed steps that fit in term plus leftover time. For
	/// example, with a step of 0.01 and term 0.025, steps run while t is 0.01 and 0.02, t exits at
	/// 0.03, and 0.005 carries forward.
	/// </summary>
	public void UpdatePhysics(float term)
	{
		if (!m_bBallTraceEnd)
		{

			float unittime = gs.CConst.T_UNIT_SEC;
			float t = unittime;

			// The loop watches the ball's own state, which DoMove writes back after every live
			// step.
			while (t < term + m_fRemainTerm && m_pBall.m_eBallState != gs.BALLSTATE.BS_STOP)
			{
				DoMove(false, unittime);
				t += unittime;
			}

			// Leftover is total available time minus the time consumed by the steps taken; when
			// the ball stops early, the unused time also carries over.
			m_fRemainTerm = term + m_fRemainTerm - (t - unittime);

			// A full trace buffer also ends up here, because DoMove forces the ball to stop.
			if (m_pBall.m_eBallState == gs.BALLSTATE.BS_STOP)
			{
				m_bBallTraceEnd = true;
			}
		}
	}
	
	/// <summary>
	/// Plays back the recorded trace by wall time and returns true once playback is over. It ends
	/// only after the trace is complete and one extra second has passed beyond its last step time.
	/// </summary>
	public bool ReplayPhysics(float term)
	{
		if (!m_bReplayEnd)
		{
			m_fCurReplayTime += term;
			
			if (m_bBallTraceEnd && m_fCurReplayTime >= m_fBallTraceTime + 1.0f)
			{
				m_bReplayEnd = true;
				m_bPhysicsStart = false;
			}
			
            // The replay offset is elapsed time divided by the step length, truncated and clamped
            // to the last recorded slot.
            m_nCurReplayOffset = UnityEngine.Mathf.Min(m_nBallTraceOffset, (int)(m_fCurReplayTime / gs.CConst.T_UNIT_SEC));

			// Once replay reaches the step where water was entered, the ball is hidden instead of
			// moved.
			if (m_bWaterHazardIn && m_nCurReplayOffset >= m_fWaterHazardInTraceOffset)
			{
				m_pBall.EnableRender(false);
			}
			else
			{
                m_pBall.SetPosition(m_sBallPosRecord[m_nCurReplayOffset]);
                m_pBall.SetRenderSpinPitch(m_fBallRenderSpinPitchRecord[m_nCurReplayOffset]);
				m_pBall.Refresh();
			}
			
			// Sound effect
			if (m_nCurReplaySound < m_nBallSoundCount && m_nCurReplayOffset >= m_nBallSoundIndexRecord[m_nCurReplaySound])
			{
                Singleton<EffectSoundManager>.Instance.PlayOneShot(m_eBallSoundClipRecord[m_nCurReplaySound], m_fBallSoundVolumeRecord[m_nCurReplaySound]);

                if (m_eBallEffectRecord[m_nCurReplaySound] != gs.INGAMEEFFECT.IGE_COUNT)
					Singleton<CEffectManager>.Instance.Play(m_eBallEffectRecord[m_nCurReplaySound]);
				
				m_nCurReplaySound++;
            }

			// Trail Effect
			float trailalpha = m_pBall.GetTrailAlpha();
			if (m_nBallTerrainBoundCount > 0 && m_nCurReplayOffset > m_nBallTerrainBoundIndexRecord[0] && trailalpha == 1.0f)
			{
				m_pBall.SetTrailAlpha(0.5f);
			}
			else if (m_bBallTraceEnd && m_fCurReplayTime >= m_fBallTraceTime - 2.0f && trailalpha > 0.0f)
			{
				m_pBall.SetTrailAlpha(trailalpha - (term * 1.0f));
			}
		}
		
		return m_bReplayEnd;
	}

	public float GetCurTime()
	{
		return m_fCurReplayTime;
	}

	public int GetCurTraceOffset()
	{
		return m_nCurReplayOffset;
	}

	/// <summary>
	/// Like the accessors below, this reads the record at the replay offset while physics is
	/// started, so it follows the replayed ball rather than the simulation's progress.
	/// </summary>
	public UnityEngine.Vector3 GetCurTerrainNormal()
	{
		if (m_bPhysicsStart)
			return m_sNormalRecord[m_nCurReplayOffset];
		else
			return m_sCurNormal;
	}

	/// <summary>
	/// During replay the distance is recomputed from the recorded position and the terrain's
	/// current hole position instead of m_sHolepos.
	/// </summary>
	public float GetCurHoleDistXZ()
	{
		if (m_bPhysicsStart)
		{
			UnityEngine.Vector3 ballpos = m_sBallPosRecord[m_nCurReplayOffset];
			return CUtilPlugin.Instance.GetDistXZ(ballpos, CTerrain.Instance().GetHolePos());
		}
		else
			return m_fCurHoleDistXZ;
	}

	public float GetCurTerrainHeight()
	{
		if (m_bPhysicsStart)
			return m_fHeightRecord[m_nCurReplayOffset];
		else
			return m_fCurHeight;
	}

	public gs.TERRAINTYPE GetCurTerrainType()
	{
		if (m_bPhysicsStart)
			return m_eTerrainTypeRecord[m_nCurReplayOffset];
		else
			return m_eCurTType;
	}

	/// <summary>
	/// The group is derived from whichever terrain type GetCurTerrainType currently reports.
	/// </summary>
	public gs.TERRAINGROUP GetCurTerrainGroup()
	{
		return CTerrain.Instance().GetTerrainGroupByTerrainType(GetCurTerrainType());
	}

	public float GetCurRenderSpinPitch()
	{
		if (m_bPhysicsStart)
			return m_fBallRenderSpinPitchRecord[m_nCurReplayOffset];
		else
			return m_fCurBallRenderSpinPitch;
	}

	/// <summary>
	/// True once replay reaches the trace offset of the first terrain bound.
	/// </summary>
	public bool IsTerrainBound()
	{
		if (m_bPhysicsStart)
			return m_nBallTerrainBoundCount > 0 && m_nCurReplayOffset >= m_nBallTerrainBoundIndexRecord[0];
		else
			return false;
	}
	
	/// <summary>
	/// Checks the terrain type recorded at the last terrain bound's offset. That is the type under
	/// the ball after the step, and inside the cup area it is TT_HOLE. Any exception is swallowed
	/// and yields false.
	/// </summary>
	public bool IsHoleBound()
	{
		if (m_bPhysicsStart)
		{
			try
			{
				return m_nBallTerrainBoundCount > 0 && m_eTerrainTypeRecord[m_nBallTerrainBoundIndexRecord[m_nBallTerrainBoundCount - 1]] == gs.TERRAINTYPE.TT_HOLE;
			}
			catch (System.Exception)
			{
			}
		}
		return false;
	}

	/// <summary>
	/// Near the cup, objects are tested only while the terrain collider flag is enabled, and the
	/// cast is shortened by one ball radius. Because &amp;&amp; short-circuits, a disabled flag
	/// skips the cast and returns the default hit.
	/// </summary>
	public bool GetObjectCollision(UnityEngine.Vector3 ballpos, UnityEngine.Vector3 movedist, out UnityEngine.RaycastHit collisionresult, float distance)
	{
		collisionresult = new UnityEngine.RaycastHit();
		
		float dist = CUtilPlugin.Instance.GetDistXZ(ballpos, m_sHolepos);
		if (dist < gs.CConst.HOLE_RADIUS_ARTIFITIALPHYSICS)
			return (m_pTerrain.GetFlagColliderEnable() && m_pTerrain.GetObjectCollision(ballpos, movedist, out collisionresult, distance - gs.CConst.BALL_RADIUS_UNITY));
		else
			return m_pTerrain.GetObjectCollision(ballpos, movedist, out collisionresult, distance);
	}

    /// <summary>
    /// Near the hole, the mesh terrain is replaced by an analytic cup; elsewhere the terrain's own
    /// answer is returned. By XZ distance the zones are near, then around (flat fairway at rim
    /// height), then inside the rim: over for a high flying ball, bottom, edge and wall. Inside
    /// zones report TT_HOLE.
    /// </summary>
    public bool GetTerrainInfo(UnityEngine.Vector3 ballpos, gs.BALLSTATE ballstate, float ballspeed, out float height, out UnityEngine.Vector3 normal, out gs.TERRAINTYPE ttype, out gs.TERRAINGROUP tgroup, out gs.HOLEAREA holearea)
	{
		float dist = CUtilPlugin.Instance.GetDistXZ(ballpos, m_sHolepos);

		float holeradius = gs.CConst.HOLE_RADIUS;
		float ballradius = gs.CConst.BALL_RADIUS_UNITY;
		
		float hheight = m_pTerrain.GetHoleHeightOut(ballpos);

		if (dist < gs.CConst.HOLE_RADIUS_ARTIFITIALPHYSICS)
		{
            float holeradius_outer = gs.CConst.HOLE_RADIUS_OUTER;
			float holeradius_inner = gs.CConst.HOLE_RADIUS_INNER;

			float ballh = ballpos.y;
			float ballhh = ballh - hheight;

			// This is 1 minus the ball's height above the rim in radii; it goes negative when the
			// ball is more than one radius above the rim. For example, a height of two radii gives
			// -1.
			float bdiff = 1.0f - (ballhh / ballradius);
			// Depth of the ball inside the rim edge, measured horizontally.
			float edist = holeradius - dist;
			
			ttype = gs.TERRAINTYPE.TT_HOLE;
			
			if (dist > holeradius_outer)
			{
				holearea = gs.HOLEAREA.HOLEAREA_NEAR;

				ttype = gs.TERRAINTYPE.TT_FAIRWAY;
				height = hheight;
				normal = UnityEngine.Vector3.up;
                
                if (gs.CConst.PHYSICS_TEST)
					Singleton<LogManager>.Instance.LogUnity("hole outside, h = " + height);
			}
			else if (dist > holeradius)
			{
				holearea = gs.HOLEAREA.HOLEAREA_ARROUND;

				ttype = gs.TERRAINTYPE.TT_FAIRWAY;
				height = hheight;
				normal = UnityEngine.Vector3.up;

                if (gs.CConst.PHYSICS_TEST)
					Singleton<LogManager>.Instance.LogUnity("hole around, h = " + height);
			}
			else if (ballstate == gs.BALLSTATE.BS_FLY && bdiff < 0.0f)
			{
				// A flying ball above the rim sees the cup floor, so it can fall into the cup
				// without touching the edge.
				holearea = gs.HOLEAREA.HOLEAREA_OVER;
				
				height = m_fHoleHeightIn;
				normal = UnityEngine.Vector3.up;
				
                if (gs.CConst.PHYSICS_TEST)
					Singleton<LogManager>.Instance.LogUnity("hole over, h = " + height);
			}
			else if (dist < holeradius_inner - ballradius)
			{
				// The ball is within the flat floor, inset by one radius from the inner radius.
				holearea = gs.HOLEAREA.HOLEAREA_BOTTOM;
				
				height = m_fHoleHeightIn;
				normal = UnityEngine.Vector3.up;
				
                if (gs.CConst.PHYSICS_TEST)
					Singleton<LogManager>.Instance.LogUnity("hole bottom, h = " + height);
			}
			else if (bdiff < 1.0f && edist < ballradius)
			{
				holearea = gs.HOLEAREA.HOLEAREA_EDGE;

				// The contact angle with the rim comes from asin(edist/r). For example, edist =
				// r/2 gives 30 degrees and a height of rim - r(1 - cos30) ≈ rim - 0.134r.
				float radian = UnityEngine.Mathf.Asin(edist / ballradius) * gs.CConst.R2D;

				height = hheight - ballradius * (1.0f - UnityEngine.Mathf.Cos(radian * gs.CConst.D2R));

				if (ballstate == gs.BALLSTATE.BS_ROLL)
					radian *= CEngine.Instance.HOLE_DIFFICULTY_LOWSPEED;
				else
					radian *= CEngine.Instance.HOLE_DIFFICULTY_HIGHSPEED;
				
                // After scaling by the speed-dependent difficulty, the angle is clamped to [10,
                // 80] degrees.
                if (radian > 80.0f)
					radian = 80.0f;
				if (radian < 10.0f)
					radian = 10.0f;

				// The normal leans toward the hole centre by the clamped angle from vertical; for
				// example, at 45 degrees its vertical part equals its horizontal part. This steers
				// rolling balls inward.
				normal.x = m_sHolepos.x - ballpos.x;
				normal.z = m_sHolepos.z - ballpos.z;
				normal.y = UnityEngine.Mathf.Sqrt(normal.x * normal.x + normal.z * normal.z) * UnityEngine.Mathf.Tan((90.0f - radian) * gs.CConst.D2R);

				normal.Normalize();
                
                if (gs.CConst.PHYSICS_TEST)
					Singleton<LogManager>.Instance.LogUnity("hole edge, h = " + height + ", n = " + normal + ", theta = " + radian);
			}
			else
			{
				holearea = gs.HOLEAREA.HOLEAREA_WALL;

				// The wall slopes from the rim down by HOLE_DEPTH over the span between the outer
				// and inner radius, with height falling linearly. For example, halfway across that
				// span the height is rim - depth/2.
				float walldegree = UnityEngine.Mathf.Atan(gs.CConst.HOLE_DEPTH / (holeradius - holeradius_inner)) * gs.CConst.R2D;
				height = hheight - gs.CConst.HOLE_DEPTH * edist / (holeradius - holeradius_inner);

				normal.x = m_sHolepos.x - ballpos.x;
				normal.z = m_sHolepos.z - ballpos.z;
				normal.y = UnityEngine.Mathf.Sqrt(normal.x * normal.x + normal.z * normal.z) * UnityEngine.Mathf.Tan((90.0f - walldegree) * gs.CConst.D2R);

				normal.Normalize();
				
                if (gs.CConst.PHYSICS_TEST)
					Singleton<LogManager>.Instance.LogUnity("hole wall, h = " + height + ", n = " + normal + ", theta = " + walldegree);
			}

			tgroup = m_pTerrain.GetTerrainGroupByTerrainType(ttype);
			return true;
		}
		else
		{
			holearea = gs.HOLEAREA.HOLEAREA_OUTSIDE;
			// Away from the hole, the terrain's own information and return value pass through
			// unchanged.
			return m_pTerrain.GetTerrainInfo(ballpos, out height, out normal, out ttype, out tgroup);
		}
	}

    /// <summary>
    /// One fixed simulation step. In live mode (isFlat false) it loads state from CBall, steps,
    /// writes the state back, re-queries terrain at the new position and appends a trace record. In
    /// flat mode it skips time, CBall, terrain and recording, and only counts terrain bounds.
    /// </summary>
    public void DoMove(bool isFlat, float timesec)
    {
	    // The terrain flag is cleared in both modes because the flat branch below still counts it.
	    m_bCurBallTerrainBound = false;
	    
	    if (!isFlat)
	    {
		    m_fCurTime += timesec;
		    
		    m_sCurBallPos = m_pBall.m_sSimPosition;
		    m_sCurBallVelocity = m_pBall.m_sVelocity;
		    m_sCurBallAccel = m_pBall.m_sAccellation;
		    m_eCurBallState = m_pBall.m_eBallState;
		    m_eCurBallExtraState = m_pBall.m_eBallExtraState;
		    m_sCurBallSpin = m_pBall.m_sSpin;
		    m_fCurBallRenderSpinPitch = m_pBall.m_fSimRenderSpinPitch;
		    
		    m_bCurBallObjectBound = false;
		    m_bCurBallHoleBottomBound = false;
		    m_eCurBallSoundClip = string.Empty;
		    m_fCurBallSoundVolume = 1.0f;
		    m_eCurBallEffect = gs.INGAMEEFFECT.IGE_COUNT;
	    }

	    // A stopped ball falls through both branches, but in live mode the step is still recorded.
	    if (m_eCurBallState == gs.BALLSTATE.BS_FLY)
	    {
		    DoFly(isFlat, timesec);
	    }
	    else if (m_eCurBallState == gs.BALLSTATE.BS_ROLL)
	    {
		    DoRoll(isFlat, timesec);
	    }

	    if (!isFlat)
	    {
            m_pBall.SetSimPosition(m_sCurBallPos);
            m_pBall.SetVelocity(m_sCurBallVelocity);
            m_pBall.SetAccellation(m_sCurBallAccel);
            m_pBall.SetSpin(m_sCurBallSpin);
            m_pBall.SetState(m_eCurBallState);
            m_pBall.SetExtraState(m_eCurBallExtraState);
            m_pBall.SetSimRenderSpinPitch(m_fCurBallRenderSpinPitch);
	    }

	    // The terrain at the new position becomes the next step's current height, normal and
	    // group, which DoFly and DoRoll treat as the ground under the ball.
	    if (!isFlat)
	    {
		    GetTerrainInfo(m_sCurBallPos, m_eCurBallState, m_sCurBallVelocity.magnitude, out m_fCurHeight, out m_sCurNormal, out m_eCurTType, out m_eCurTGroup, out m_eCurHoleArea);
			m_fCurHoleDistXZ = CUtilPlugin.Instance.GetDistXZ(m_sHolepos, m_sCurBallPos);
	    }

	    if (isFlat)
	    {
		    if (m_bCurBallTerrainBound)
			    m_nBallTerrainBoundCount++;
	    }
	    else
	    {
		    // When the buffer is full, the ball is stopped and the method returns before writing,
		    // so UpdatePhysics ends the trace and m_fBallTraceTime keeps the previous step's time.
		    if (m_nBallTraceOffset == gs.CConst.BALL_TRACE_LENGTH - 1)
		    {
			    Singleton<LogManager>.Instance.LogUnity("Exceeded BallTrace Buffer!");
			    m_pBall.SetState(gs.BALLSTATE.BS_STOP);
			    return;
		    }
		    
		    m_nBallTraceOffset++;
		    
		    m_sBallPosRecord[m_nBallTraceOffset] = m_sCurBallPos;
		    m_fHeightRecord[m_nBallTraceOffset] = m_fCurHeight;
		    m_sNormalRecord[m_nBallTraceOffset] = m_sCurNormal;
		    m_eTerrainTypeRecord[m_nBallTraceOffset] = m_eCurTType;
		    m_fBallRenderSpinPitchRecord[m_nBallTraceOffset] = m_fCurBallRenderSpinPitch;
		    
		    // A sound entry is keyed to this trace offset and stores the step's effect with it, so
		    // an effect set without a sound clip is never replayed.
		    if (!string.IsNullOrEmpty(m_eCurBallSoundClip))
		    {
                if (m_nBallSoundCount == gs.CConst.BALL_BOUND_TRACE_LENGTH - 1)
                {
	                Singleton<LogManager>.Instance.LogUnity("Exceeded BallSound Buffer!");
                }
                else
                {
                    m_nBallSoundIndexRecord[m_nBallSoundCount] = m_nBallTraceOffset;

					m_eBallSoundClipRecord[m_nBallSoundCount] = m_eCurBallSoundClip;
                    m_fBallSoundVolumeRecord[m_nBallSoundCount] = m_fCurBallSoundVolume;
                    m_eBallEffectRecord[m_nBallSoundCount] = m_eCurBallEffect;
                    
					m_nBallSoundCount++;
                }
		    }
		    
		    if (m_bCurBallTerrainBound)
		    {
                if (m_nBallTerrainBoundCount == gs.CConst.BALL_BOUND_TRACE_LENGTH - 1)
                {
	                Singleton<LogManager>.Instance.LogUnity("Exceeded TerrainBound Buffer!");
                }
                else
                {
                    m_nBallTerrainBoundIndexRecord[m_nBallTerrainBoundCount] = m_nBallTraceOffset;
                    m_nBallTerrainBoundCount++;

					// The hole-bottom index is recorded only together with a terrain bound, and
					// only the first time.
					if (m_bCurBallHoleBottomBound && m_nBallHoleBottomBoundCount == 0)
					{
						m_nBallHoleBottomBoundIndexRecord = m_nBallTraceOffset;
						m_nBallHoleBottomBoundCount++;
					}
				}
		    }
		    
		    if (m_bCurBallObjectBound)
		    {
                if (m_nBallObjectBoundCount == gs.CConst.BALL_BOUND_TRACE_LENGTH - 1)
                {
	                Singleton<LogManager>.Instance.LogUnity("Exceeded ObjectBound Buffer!");
                }
                else
                {
                    m_nBallObjectBoundIndexRecord[m_nBallObjectBoundCount] = m_nBallTraceOffset;
                    m_nBallObjectBoundCount++;
                }
		    }

			// Only the first step on out-of-bounds terrain and the first step on water terrain are
			// recorded.
			if (CTerrain.Instance().IsOBTerrainType(m_eCurTType) && m_nBallOBThroughCount == 0)
			{
				m_nBallOBThroughIndexRecord = m_nBallTraceOffset;
				m_nBallOBThroughCount++;
			}

			if (CTerrain.Instance().IsWaterTerrainType(m_eCurTType) && m_nBallWaterThroughCount == 0)
			{
				m_nBallWaterThroughIndexRecord = m_nBallTraceOffset;
				m_nBallWaterThroughCount++;
			}

		    // Updated every recorded step, so after the last step it holds the trace's total
		    // simulated time.
		    m_fBallTraceTime = m_fCurTime;
	    }
    }

    /// <summary>
    /// One flight step: aerodynamic forces, crosswind and gravity give a constant acceleration, and
    /// displacement uses p + vt + ½at². Contact is tested by a terrain raycast ahead (front) and a
    /// height check below (down). The result may be a bound, a switch to roll, a stop in the hole
    /// or water, or an object bounce.
    /// </summary>
    public void DoFly(bool isFlat, float timesec)
    {
	    UnityEngine.Vector3 n = m_sCurNormal;
	    
	    UnityEngine.Vector3 p = m_sCurBallPos;
	    UnityEngine.Vector3 v = m_sCurBallVelocity;
	    UnityEngine.Vector3 a = UnityEngine.Vector3.zero;
	    UnityEngine.Vector3 s = m_sCurBallSpin;
	    float spitch = m_fCurBallRenderSpinPitch;
	    
        float ssize = s.magnitude;
	    gs.BALLSTATE state = m_eCurBallState;
	    
	    UnityEngine.Vector3 movedist = UnityEngine.Vector3.zero;
	    // Velocities and accelerations are expressed per unittime, which is timesec scaled by
	    // 1000.
	    float unittime = timesec * 1000.0f;
	    float unittimeremain = unittime;
	    
	    // Caluate!
	    float vx = v.x;
	    float vz = v.z;
	    float vy = v.y;
	    
	    float vxz = m_pUtil.GetMagnitudeXZ(v);
	    float vxyz = v.magnitude;
	    
	    // The ratios fall back to 0.5 when the speed is zero, which keeps the divisions finite.
	    float vxzbyvxyz = vxyz == 0.0f ? 0.5f : vxz / vxyz;
	    float vybyvxyz = vxyz == 0.0f ? 0.5f : vy / vxyz;
	    
	    float vxbyvxz = vxz == 0.0f ? 0.5f : vx / vxz;
	    float vzbyvxz = vxz == 0.0f ? 0.5f : vz / vxz;
	    
	    gs.HOLEAREA harea = m_eCurHoleArea;

		// 2nd Wind.
        UnityEngine.Vector3 wnddir = bWind ? CTerrain.Instance().m_sCurWindDirection : new UnityEngine.Vector3(0, 0, 0);
        float wndspd = bWind ? CTerrain.Instance().m_fCurWindSpeed : 0.0f;

        UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
	    UnityEngine.Vector3 nn = UnityEngine.Vector3.zero;
	    gs.TERRAINTYPE ntype = gs.TERRAINTYPE.TT_SEMIROUGH_OB;
	    gs.TERRAINGROUP ngroup = gs.TERRAINGROUP.TG_UNKNOWN;
	    
		// Speed in the spin ratio is scaled by 1000. In live mode it is changed by the wind
		// component along the motion and floored at 0.001, so the division below stays finite.
		float vxyz2 = (v.magnitude*1000.0f);
		
		float windspinEffect = UnityEngine.Vector3.Dot(v.normalized, wnddir);
		float FRspin_Wind_Rate = 1.0f;
		
		
		if (!isFlat)
		{
			vxyz2 = UnityEngine.Mathf.Max(0.001f, (vxyz2 + (wndspd * windspinEffect * gs.CConst.FLY_WIND_SPINEFFECT)));

			// The skill's wind percent scales the crosswind push; for example, 50 halves it.
			if (m_pPlayer.IsSkillUse())
			{
				FRspin_Wind_Rate = m_pPlayer.GetCurSkillLevelInfo().m_fWindPercent * 0.01f;
			}
		}
		
	    // Air density factor 295/(273+T): 22 degrees gives 1.0 and 0 degrees about 1.08. Flat runs
	    // use the default temperature.
	    float density = 295.0f / (273.0f + ( (isFlat == true) ? gs.CConst.DEFAULT_TEMPERATURE : m_fTemperature));
	    float radius = gs.CConst.BALL_RADIUS;
	    float sarea = gs.CConst.BALL_SURFACE;
	    float mass = gs.CConst.BALL_WEIGHT;
	    // The π/30 factor is the rpm to radians-per-second conversion applied to the spin
	    // magnitude.
	    float omega = ssize * gs.CConst.PI / 30.0f;
	    float s_effect = omega * radius / vxyz2;
	    // Linear coefficients in the spin ratio. For example, a ratio of 0.1 gives CL 0.233 and CD
	    // about 0.168. CD is capped at 1.2, and above a ratio of 0.24 CL becomes CD + 0.03.
	    float CL = (0.17f + 0.63f * s_effect);
	    float CD = UnityEngine.Mathf.Min(0.069386f + 0.987917f * s_effect, 1.2f);
	    // This is 0 when the spin axis matches the velocity direction and up to 2 when they are
	    // opposed. It scales both aerodynamic terms but not the wind and gravity added later.
	    float cosTheta = 1.0f - UnityEngine.Vector3.Dot(v.normalized, s.normalized);
	    
		CL = (s_effect < 0.24f) ? CL : (CD + 0.03f);
		
		UnityEngine.Vector3 drag;
		UnityEngine.Vector3 magn;

	    // dragcoef, applied against the velocity, is scaled by CL, while magncoef, applied along
	    // v×s, is scaled by CD.
	    float dragcoef = density * sarea / (2.0f * mass) * (v.magnitude * v.magnitude) * CL;
	    float magncoef = density * sarea / (2.0f * mass) * (v.magnitude * v.magnitude) * CD;
	    // The ratio products reduce to -dragcoef×v/|v|, for example vxz/vxyz × vx/vxz = vx/vxyz.
	    drag.x = -dragcoef * vxzbyvxyz * vxbyvxz;
	    drag.y = -dragcoef * vybyvxyz;
	    drag.z = -dragcoef * vxzbyvxyz * vzbyvxz;
	    // The v×s direction is normalised, so only magncoef sets the size of this force.
	    magn = UnityEngine.Vector3.Cross(v, s).normalized;
	    magn = magn * magncoef;
	    
	    a.x = (drag.x + magn.x) * cosTheta;
	    a.y = (drag.y + magn.y) * cosTheta;
	    a.z = (drag.z + magn.z) * cosTheta;

		if (!isFlat)
		{
			// Crosswind strength is halved below 5 units above the ground under the ball and ramps
			// from 0.5 to 1.0 between 5 and 10; for example, at a height of 8 the factor is 0.8.
			float wndcoef = wndspd * gs.CConst.FLY_WIND_ACCELEFFECT * FRspin_Wind_Rate * unittime;
			if(p.y - m_fCurHeight < 5.0f)
			{
				wndcoef = wndcoef * 0.5f;
			}
			else if(p.y - m_fCurHeight < 10.0f)
			{
				wndcoef = wndcoef * (p.y - m_fCurHeight)*0.1f;
			}
		
			UnityEngine.Vector3 movedirXZ = CUtilPlugin.Instance.GetVectorXZ( v ).normalized;
			
			// A horizontal vector perpendicular to the motion; only the wind component along it is
			// applied, so wind pushes sideways and does not speed or slow the ball.
			UnityEngine.Vector3 refdirXZ = UnityEngine.Vector3.Cross(movedirXZ, UnityEngine.Vector3.up);
			UnityEngine.Vector3 refdirXYZ = UnityEngine.Vector3.Cross(refdirXZ, v).normalized;
			
			float frictionwind = UnityEngine.Vector3.Dot(refdirXZ, wnddir);
			
			UnityEngine.Vector3 a_wind;
			a_wind.x = refdirXZ.x * frictionwind * wndcoef;
			a_wind.y = refdirXZ.y * frictionwind * wndcoef;
			a_wind.z = refdirXZ.z * frictionwind * wndcoef;
		
			a += a_wind;
		}
		
	    float gravity = -gs.CConst.GRAVITY_ACCELLATION;
	    a.y += gravity;

	    // Constant-acceleration displacement over the step.
	    movedist.x = v.x * unittime + 0.5f * a.x * unittime * unittime;
	    movedist.y = v.y * unittime + 0.5f * a.y * unittime * unittime;
	    movedist.z = v.z * unittime + 0.5f * a.z * unittime * unittime;
		
		if (CEngine.Instance.testFly)
		{
			movedist.x *= CEngine.Instance.testFlyRate;
			movedist.y *= CEngine.Instance.testFlyRate;
			movedist.z *= CEngine.Instance.testFlyRate;
		}

		if (gs.CConst.PHYSICS_TEST)
		{
			Singleton<LogManager>.Instance.LogUnity("fly fall acc : " + a.y + ", fly fall dist : " + movedist.y + ", vxz = " + vxz +
					", vxyz = " + vxyz + ", vx = " + vx + ", vy = " + vy + ", vz = " + vz);
		}
		
	    // Calculate Normal

	    pos = p + movedist;

	    float nextterrainheight;
		
	    // Flat mode uses a ground plane at height 0 with the fixed normal, and no hole.
	    if (isFlat)
	    {
		    nextterrainheight = 0.0f;
		    nn = n;
		    ntype = m_eCurTType;
		    ngroup = m_eCurTGroup;
		    harea = gs.HOLEAREA.HOLEAREA_OUTSIDE;
	    }
	    else
	    {
		    GetTerrainInfo(pos, state, v.magnitude, out nextterrainheight, out nn, out ntype, out ngroup, out harea);
	    }

	    UnityEngine.Vector3 nn2 = n;
	    gs.TERRAINTYPE ntype2 = gs.TERRAINTYPE.TT_SEMIROUGH_OB;

		float nextnormdeg = UnityEngine.Mathf.Abs(UnityEngine.Vector3.Angle(nn, movedist) - 90.0f);
	    bool bfrontbound = false;
	    bool bdownbound = false;
	    bool btoroll = false;

	    float ballradius = gs.CConst.BALL_RADIUS_UNITY;

	    UnityEngine.RaycastHit colliderhit;
		
		colliderhit = new UnityEngine.RaycastHit();
        // The ray is cast along the movement and extended by one radius. A hit counts as a front
        // bound when the approach speed into the surface beats MIN_BOUND_VELOCITY at an angle
        // above MIN_BOUND_DEGREE, or when the ball moves into any surface steeper than
        // MAX_BOUND_NORMAL.
        if (!isFlat && m_pTerrain.GetTerrainCollision(p, movedist, out colliderhit, movedist.magnitude + ballradius))
        {
            ntype2 = m_pTerrain.GetTerrainTypeByName(colliderhit.collider.gameObject.name);
            nn2 = colliderhit.normal;
            
            float cc = -UnityEngine.Vector3.Dot(nn2, v);
            bfrontbound = (cc > gs.CConst.MIN_BOUND_VELOCITY && UnityEngine.Vector3.Angle(nn2, movedist) > gs.CConst.MIN_BOUND_DEGREE) ||
							(cc > 0.0f && nn2.y < gs.CConst.MAX_BOUND_NORMAL);
			
            if (gs.CConst.PHYSICS_TEST)
            {
                Singleton<LogManager>.Instance.LogUnity("fly front hit = " + bfrontbound + ", cc = " + cc + ", pos.y = " +
						p.y + ", movedist.n = " + movedist.normalized + ", dist = " + movedist.magnitude +
						", point.y = " + colliderhit.point.y);
                  
                Singleton<LogManager>.Instance.LogUnity("pointnormal " + colliderhit.normal + ", normal " + n + ", nextnormal " + nn +
						", height " + m_fCurHeight + ", nextheight " + nextterrainheight);
            }
        }

	    // Down Collision
		if (!bfrontbound && (pos.y - (ballradius / nn.y) < nextterrainheight))
	    {
            // The ball is below the ground: radius/normal.y is how far the centre sits vertically
            // above a slope, for example 2r when normal.y is 0.5. A slow approach that is too weak
            // to bound turns into rolling instead.
            nn2 = nn;
            ntype2 = ntype;

            float cc = -UnityEngine.Vector3.Dot(nn2, v);
			bdownbound = cc > gs.CConst.MIN_BOUND_VELOCITY ||
							(cc > 0.0f && nn2.y < gs.CConst.MAX_BOUND_NORMAL);
			
		    if (gs.CConst.PHYSICS_TEST)
		    {
			    Singleton<LogManager>.Instance.LogUnity("fly down hit = " + bdownbound + ", cc = " + cc + ", pos.y = " +
						    p.y + ", movedist.n = " + movedist.normalized + ", dist = " + movedist.magnitude +
						    ", point.y = " + colliderhit.point.y);
              
                Singleton<LogManager>.Instance.LogUnity("pointnormal " + colliderhit.normal + ", normal " + n + ", nextnormal " +
						    nn + ", height " + m_fCurHeight + ", nextheight " + nextterrainheight);
		    }
			
		    if (!bdownbound && cc > 0.0f)
		    {
			    if (gs.CConst.PHYSICS_TEST)
                {
					Singleton<LogManager>.Instance.LogUnity("Fly To Roll : " + m_fCurTime + ", " + isFlat + ", " + cc + ", " + nextnormdeg + ", " + nn2.y + ", " + nn + ", " + movedist);
                }

				btoroll = true;
		    }
	    }
		
	    // Change Movedist
	    if (bfrontbound || bdownbound)
	    {
		    // Time of impact is found by interpolating distances along the normal from the start
		    // and end to the contact plane. For example, distances 3 and 1 leave 75% of the step
		    // for updating velocity.
		    UnityEngine.Vector3 colliderp = new UnityEngine.Vector3(pos.x, pos.y + ballradius / nn2.y, pos.z);
		    
		    float dist1 = UnityEngine.Mathf.Abs(UnityEngine.Vector3.Dot(nn, p - colliderp));
		    float dist2 = UnityEngine.Mathf.Abs(UnityEngine.Vector3.Dot(nn, pos - colliderp));
		    
		    unittimeremain = (dist1 * unittimeremain) / (dist1 + dist2);
	    }
		
	    // Object Collision Test
	    UnityEngine.RaycastHit collidedobject;

		collidedobject = new UnityEngine.RaycastHit();
	    bool btobject = false;
	    UnityEngine.Vector3 bobjectnormal = UnityEngine.Vector3.up;
	    gs.OBJECTTYPE bobjecttype = gs.OBJECTTYPE.OT_COUNT;

	    if (!isFlat)
	    {
		    if (GetObjectCollision(p, movedist, out collidedobject, movedist.magnitude + ballradius))
		    {
			    btobject = true;
				
			    bobjectnormal = collidedobject.normal;
			    
				bobjecttype = m_pTerrain.GetObjectTypeByName(collidedobject.collider.gameObject.name);
		    }
	    }

		// Decided from the group before this step's terrain update and the new position, and only
		// until the first hole-bottom bound.
		bool bHoleBottom = (!m_bHoleBottomCollide && m_eCurTGroup == gs.TERRAINGROUP.TG_HOLE && pos.y < m_fHoleHeightIn + ballradius) ? true : false;
        
		if (!isFlat)
		{
			// After water entry the ball is frozen, which lets the stop check below end the shot
			// once the velocity is zero.
			if (m_bWaterHazardIn)
			{
				v = UnityEngine.Vector3.zero;
				a = UnityEngine.Vector3.zero;
			}
        }

	    // Velocity changes only over the part of the step before contact when a bound cut it
	    // short.
	    v.x += a.x * unittimeremain;
	    v.y += a.y * unittimeremain;
	    v.z += a.z * unittimeremain;
		
		// Change Velocity
		m_sCurBallVelocity = v;
		m_sCurBallAccel = a;
		
		// Change Spin
		float _SRS = gs.CConst.FLY_SPIN_REDUCE * CL;
		
		// Spin decays by FLY_SPIN_REDUCE×CL each step, so high-lift steps lose spin faster.
		m_sCurBallSpin = m_sCurBallSpin *  (1.0f - _SRS);
		
		// Change Render Pitch
		m_fCurBallRenderSpinPitch -= ssize * unittime * 6;
		
		m_sCurBallPos = pos;
		
		// On gentle slopes outside water, hole and extra states, the ball is kept at least one
		// radius above the terrain.
		if (m_eCurBallExtraState == gs.BALLEXTRASTATE.BES_NONE && m_eCurTGroup != gs.TERRAINGROUP.TG_WATER && m_eCurTGroup != gs.TERRAINGROUP.TG_HOLE &&
			nn.y > gs.CConst.MAX_BOUND_NORMAL && m_sCurBallPos.y < nextterrainheight + (ballradius / nn.y))
		{
			m_sCurBallPos.y = nextterrainheight + (ballradius / nn.y);
		}
		// Inside the hole group the ball centre never goes below floor height plus one radius.
		if (m_eCurTGroup == gs.TERRAINGROUP.TG_HOLE && m_sCurBallPos.y < m_fHoleHeightIn + ballradius)
		{
			m_sCurBallPos.y = m_fHoleHeightIn + ballradius;
		}

		m_sCurNormal = nn;
        
	    // Only one terrain outcome applies per step, in this order: hole bottom, front hit, down
	    // hit, then switch to roll. Each bound replaces the velocity computed above.
	    if (bHoleBottom)
	    {
		    if (gs.CConst.PHYSICS_TEST)
			    Singleton<LogManager>.Instance.LogUnity("FLY HOLEBOTTOM HIT, " + m_fCurTime + ", " + m_eCurBallState);
		    
            DoTerrainBound(isFlat, UnityEngine.Vector3.up, gs.TERRAINTYPE.TT_HOLE);
	    }
	    else if (bfrontbound)
	    {
		    if (gs.CConst.PHYSICS_TEST)
			    Singleton<LogManager>.Instance.LogUnity("FLY FRONT HIT, " + m_fCurTime);
            
            DoTerrainBound(isFlat, colliderhit.normal, ntype2);
	    }
	    else if (bdownbound)
	    {
		    if (gs.CConst.PHYSICS_TEST)
			    Singleton<LogManager>.Instance.LogUnity("FLY DOWN HIT, " + m_fCurTime);
            
            DoTerrainBound(isFlat, nn2, ntype2);
	    }
        else if (btoroll)
	    {
		    if (gs.CConst.PHYSICS_TEST)
			    Singleton<LogManager>.Instance.LogUnity("FLY TO ROLL : " + m_fCurTime);

		    m_eCurBallState = gs.BALLSTATE.BS_ROLL;
	    }

		// The stop test runs after any bound, so a slow hole-bottom rebound or a frozen water ball
		// stops here.
		if (bHoleBottom || m_bWaterHazardIn)
		{
			if (m_sCurBallVelocity.magnitude < gs.CConst.MAX_STOP_VELOCITY)
			{
				if (gs.CConst.PHYSICS_TEST)
					Singleton<LogManager>.Instance.LogUnity("FLY TO STOP : " + m_fCurTime + ", holedistxz = " + CUtilPlugin.Instance.GetDistXZ(m_sHolepos, m_sCurBallPos) +
						", v = " + m_sCurBallVelocity.magnitude + ", a = " + m_sCurBallAccel.magnitude + ", n = " + m_sCurNormal.y);

				m_eCurBallState = gs.BALLSTATE.BS_STOP;
			}
		}

	    // Do Bound
	    if (btobject)
	    {
		    // The object bounce is applied last, overriding the velocity and forcing the fly
		    // state.
		    DoObjectBound(isFlat, bobjectnormal, bobjecttype);
	    }
    }

    /// <summary>
    /// One rolling step. The velocity is projected onto the surface, and acceleration combines
    /// friction against the motion, slope gravity and a spin push. The same front and down contact
    /// tests run as in flight. The step can bound, lift off into flight, or stop when speed,
    /// acceleration and slope fall below thresholds outside the cup.
    /// </summary>
    public void DoRoll(bool isFlat, float timesec)
    {
    	UnityEngine.Vector3 n = m_sCurNormal;
    	
	    UnityEngine.Vector3 p = m_sCurBallPos;
	    UnityEngine.Vector3 v = m_sCurBallVelocity;
	    UnityEngine.Vector3 a = UnityEngine.Vector3.zero;
	    UnityEngine.Vector3 s = m_sCurBallSpin;
	    float ssize = s.magnitude;

	    gs.BALLSTATE state = m_eCurBallState;
	    
	    UnityEngine.Vector3 movedist = UnityEngine.Vector3.zero;
	    
	    float unittime = timesec * 1000.0f;
	    float unittimeremain = unittime;
	    
	    // Calculate!
	    v = UnityEngine.Vector3.Cross(n, UnityEngine.Vector3.Cross(v, n));
	    
	    float vy = v.y;
	    float vxz = m_pUtil.GetMagnitudeXZ(v);
	    float vxyz = v.magnitude;

        gs.HOLEAREA harea = m_eCurHoleArea;

	    float ballradius = gs.CConst.BALL_RADIUS_UNITY;
	    
	    UnityEngine.Vector3 dirxz = UnityEngine.Vector3.zero;
	    gs.TERRAINTYPE ntype = gs.TERRAINTYPE.TT_SEMIROUGH_OB;
	    gs.TERRAINGROUP ngroup = gs.TERRAINGROUP.TG_UNKNOWN;
	    
	    // Friction Acceleration
	    float fricaccel_x = 0.0f;
	    float fricaccel_z = 0.0f;

        float fricaccel = 0.0f;
	    float gravaccel_x = 0.0f;
	    float gravaccel_y = 0.0f;
	    
	    // Friction coefficient per terrain group, taken from the weather-dependent table.
	    float fricmu = CTerrainWeatherInfo.Instance.TERRAINPHYSICS_MU[(int)m_eCurTGroup];
	    
		// Friction is capped at vxz/unittime, so one step cannot reverse the horizontal motion.
		// For example, vxz 0.002 with unittime 10 caps it at 0.0002.
		if (v.magnitude > 0.0f) {
		    fricaccel = fricmu * gs.CConst.GRAVITY_ACCELLATION * (vxz / v.magnitude) * gs.CConst.ROLL_FRICTION_EFFECT;
		    dirxz.x = -v.x;
		    dirxz.z = -v.z;

		    // For purely vertical motion the direction becomes straight up, so Normalize does not
		    // act on a zero vector.
		    dirxz.y = (vxz == 0.0f) ? 1.0f : 0.0f;
		    dirxz.Normalize();
		    
		    gravaccel_x = fricaccel * (-vy / v.magnitude);
		    gravaccel_y = fricaccel * (vxz / v.magnitude);
		    if (gravaccel_y > vxz / unittime)
			    gravaccel_y = vxz / unittime;
		    
		    fricaccel_x = gravaccel_y * dirxz.x;
		    fricaccel_z = gravaccel_y * dirxz.z;
	    }
        
        UnityEngine.Vector3 retNormal = n;
        // Slow balls in the ring around the cup feel a synthetic 45-degree slope whose normal
        // leans toward the hole, which draws them in.
        if (harea == gs.HOLEAREA.HOLEAREA_ARROUND && v.magnitude < gs.CConst.MAX_STOP_VELOCITY * 2.0f)
        {
            float managledf = 45.0f;
            retNormal.x = m_sHolepos.x - p.x;
            retNormal.z = m_sHolepos.z - p.z;
            retNormal.y = UnityEngine.Mathf.Sqrt(retNormal.x * retNormal.x + retNormal.z * retNormal.z) * UnityEngine.Mathf.Tan((90.0f - managledf) * gs.CConst.D2R);
            retNormal.Normalize();
        }
        
        // normal.y is the cosine of the slope, so sint is its sine; for example, 0.8 gives 0.6.
        // The negative strength times the uphill direction -normal.xz points the push downhill.
        if (retNormal.y != 1.0f)
        {
            float max = retNormal.y;
            float sint = UnityEngine.Mathf.Sqrt(1.0f - max * max);
            float gacceleffect = -gs.CConst.GRAVITY_ACCELLATION * sint;
            
            if (m_eCurTGroup == gs.TERRAINGROUP.TG_GREEN)
				gacceleffect *= gs.CConst.ROLL_GRAVITY_EFFECT_ON_GREEN;
			else
				gacceleffect *= gs.CConst.ROLL_GRAVITY_EFFECT_EXCEPT_GREEN;
            
            dirxz.x = -retNormal.x;
		    dirxz.z = -retNormal.z;

		    dirxz.y = (retNormal.y == 1.0f) ? 1.0f : 0.0f;
            dirxz.Normalize();
            
            // gravaccel_x holds the vertical acceleration component and becomes a.y below, while
            // the horizontal parts go into fricaccel_x and fricaccel_z.
            gravaccel_x += gacceleffect * sint;
		    gravaccel_y += gacceleffect * max;
            
            fricaccel_x += gacceleffect * max * dirxz.x;
            fricaccel_z += gacceleffect * max * dirxz.z;
        }

	    // Spin Acceleration;
	    UnityEngine.Vector3 spin_normalized = s.normalized;
	    // The spin push acts along n×ŝ, within the surface plane, scaled by the spin size and
	    // ROLL_SPIN_EFFECT.
	    UnityEngine.Vector3 dirxzz = UnityEngine.Vector3.Cross(n, spin_normalized);
	    UnityEngine.Vector3 dirxzzz = UnityEngine.Vector3.Cross(dirxzz, n);
	    
	    float spineffect_value = ssize * UnityEngine.Vector3.Dot(dirxzzz, spin_normalized) * gs.CConst.ROLL_SPIN_EFFECT;
	    
	    fricaccel_x += dirxzz.x * spineffect_value;
	    gravaccel_x += dirxzz.y * spineffect_value;
	    fricaccel_z += dirxzz.z * spineffect_value;

		UnityEngine.Vector3 a_fri;
        a_fri.x = fricaccel_x;
        a_fri.y = gravaccel_x;
        a_fri.z = fricaccel_z;

        a = a_fri;
		
	    movedist.x = v.x * unittime + 0.5f * a.x * unittime * unittime;
	    movedist.y = v.y * unittime + 0.5f * a.y * unittime * unittime;
	    movedist.z = v.z * unittime + 0.5f * a.z * unittime * unittime;
        
	    if (CEngine.Instance.testRoll)
	    {
		    movedist.x *= CEngine.Instance.testRollRate;
		    movedist.y *= CEngine.Instance.testRollRate;
		    movedist.z *= CEngine.Instance.testRollRate;
	    }
		
	    // Calculate Normal
	    UnityEngine.Vector3 nextpos = p + movedist;
          
	    float nextterrainheight;
	    UnityEngine.Vector3 nextnormal;
	    
        if (isFlat)
        {
            nextterrainheight = 0.0f;
            nextnormal = n;
            ntype = m_eCurTType;
            ngroup = m_eCurTGroup;
            harea = gs.HOLEAREA.HOLEAREA_OUTSIDE;
        }
        else
            GetTerrainInfo(nextpos, state, v.magnitude, out nextterrainheight, out nextnormal, out ntype, out ngroup, out harea);

	    float normalchangedegree = UnityEngine.Vector3.Angle(nextnormal, n);
	    
	    UnityEngine.Vector3 nextnormal2 = nextnormal;
	    gs.TERRAINTYPE ntype2 = gs.TERRAINTYPE.TT_SEMIROUGH_OB;
	    
		float nextnormdeg = UnityEngine.Mathf.Abs(UnityEngine.Vector3.Angle(nextnormal, movedist) - 90.0f);
	    bool bfrontbound = false;
	    bool bdownbound = false;
	    bool btofly = false;
	    
	    UnityEngine.RaycastHit colliderhit;
		
		colliderhit = new UnityEngine.RaycastHit();
		
		// Front contact uses the same raycast rule as flight.
		if (!isFlat && m_pTerrain.GetTerrainCollision(p, movedist, out colliderhit, movedist.magnitude + ballradius))
        {
            nextnormal2 = colliderhit.normal;
            ntype2 = m_pTerrain.GetTerrainTypeByName(colliderhit.collider.gameObject.name);
            float cc = -UnityEngine.Vector3.Dot(nextnormal2, v);

            bfrontbound = (cc > gs.CConst.MIN_BOUND_VELOCITY && UnityEngine.Vector3.Angle(nextnormal2, movedist) > gs.CConst.MIN_BOUND_DEGREE) ||
                            (cc > 0.0f && nextnormal2.y < gs.CConst.MAX_BOUND_NORMAL);
        }
        
        if (!bfrontbound && (nextpos.y - (ballradius / nextnormal.y) < nextterrainheight))
	    {
            nextnormal2 = nextnormal;
            ntype2 = ntype;
            
            float cc = -UnityEngine.Vector3.Dot(nextnormal2, v);

            // Any point below the surface on TT_GREEN counts as a bound, so green contacts always
            // go through DoTerrainBound.
            bdownbound = ntype2 == gs.TERRAINTYPE.TT_GREEN ||
                            (cc > gs.CConst.MIN_BOUND_VELOCITY && nextnormdeg > gs.CConst.MIN_BOUND_DEGREE) ||
							(cc > 0.0f && nextnormal2.y < gs.CConst.MAX_BOUND_NORMAL);
	    }

        if (bfrontbound || bdownbound)
        {
            UnityEngine.Vector3 colliderp = new UnityEngine.Vector3(nextpos.x, nextpos.y + ballradius / nextnormal2.y, nextpos.z);

            float dist1 = UnityEngine.Mathf.Abs(UnityEngine.Vector3.Dot(nextnormal, p - colliderp));
            float dist2 = UnityEngine.Mathf.Abs(UnityEngine.Vector3.Dot(nextnormal, nextpos - colliderp));

            unittimeremain = (dist1 * unittimeremain) / (dist1 + dist2);
        }
        else
        {
            // Without contact, the ball lifts off when moving away from the next surface on a
            // sharp slope change, when that surface is steep, or when the ground drops more than
            // 0.08 in one step. This never happens after reaching the hole bottom.
            float dotValue = UnityEngine.Vector3.Dot(nextnormal, v);
            
            if (!m_bHoleBottomCollide)
            {
                btofly = (dotValue > gs.CConst.MIN_BOUND_VELOCITY && normalchangedegree > gs.CConst.MIN_BOUND_DEGREE) ||
                                (dotValue > 0.0f && nextnormal.y < gs.CConst.MAX_BOUND_NORMAL) ||
                                (m_fCurHeight - nextterrainheight > 0.08f);
            }
        }
	    
	    // Object Collision Test
	    UnityEngine.RaycastHit colobjectinfo = new UnityEngine.RaycastHit();
	    bool bobject = false;

	    UnityEngine.Vector3 bobjectnormal = UnityEngine.Vector3.up;
	    gs.OBJECTTYPE bobjecttype = gs.OBJECTTYPE.OT_COUNT;
		
		if (!isFlat)
		{
			if (GetObjectCollision(p, movedist, out colobjectinfo, movedist.magnitude + ballradius))
			{
				bobject = true;
				
				bobjectnormal = colobjectinfo.normal;
                bobjecttype = m_pTerrain.GetObjectTypeByName(colobjectinfo.collider.gameObject.name);

                Singleton<LogManager>.Instance.Log("rollobjecthit : " + bobjectnormal + ", " + bobjecttype + ", " + v.magnitude);
			}
        }

		// Change Velocity
        v.x += a.x * unittimeremain;
        v.y += a.y * unittimeremain;
		v.z += a.z * unittimeremain;
		
		m_sCurBallVelocity = v;
		
		// Change Accel
		m_sCurBallAccel = a;
		
		// Change Spin
		m_sCurBallSpin *= gs.CConst.ROLL_SPIN_CHANGE;
		
		// Change Render Pitch
		if (ssize > 1.0f)
		{
			// Fast spin turns the render pitch by spin. Otherwise it follows the rolled arc in
			// degrees; for example, moving π×radius adds 180.
			m_fCurBallRenderSpinPitch -= ssize * unittime * 6;
		}
		else
		{
			m_fCurBallRenderSpinPitch = (m_fCurBallRenderSpinPitch + (movedist.magnitude * 180.0f / gs.CConst.PI / gs.CConst.BALL_RADIUS));
		}
		
		m_sCurBallPos = nextpos;
		
		// Unless lifting off, the ball is snapped onto gentle terrain at radius/normal.y above the
		// ground.
		if (!btofly && m_eCurBallExtraState == gs.BALLEXTRASTATE.BES_NONE && m_eCurTGroup != gs.TERRAINGROUP.TG_WATER && m_eCurTGroup != gs.TERRAINGROUP.TG_HOLE &&
			nextnormal.y > gs.CConst.MAX_BOUND_NORMAL)
		{
			m_sCurBallPos.y = nextterrainheight + (ballradius / nextnormal.y);
		}
		if(m_eCurTGroup == gs.TERRAINGROUP.TG_HOLE && m_sCurBallPos.y < m_fHoleHeightIn + ballradius)
		{
			m_sCurBallPos.y = m_fHoleHeightIn + ballradius;
		}
		m_sCurNormal = nextnormal;
		
		if (btofly)
        {
            m_eCurBallState = gs.BALLSTATE.BS_FLY;
        }
	    else if (m_sCurBallVelocity.magnitude < gs.CConst.MAX_STOP_VELOCITY && m_sCurBallAccel.magnitude < gs.CConst.MAX_STOP_ACCELLATION && m_sCurNormal.y > gs.CConst.MIN_STOP_NORMAL)
        {
		    float distxz = CUtilPlugin.Instance.GetDistXZ(m_sHolepos, m_sCurBallPos);
		    // Inside the cup radius a slow ball stops only near the floor, so a ball resting on
		    // the rim keeps moving.
		    if (distxz > gs.CConst.HOLE_RADIUS || m_sCurBallPos.y < m_fHoleHeightIn + ballradius * 2.0f)
            {
				m_eCurBallState = gs.BALLSTATE.BS_STOP;

				// On semi-rough, the hundredths digit of y picks the float state. For example, y =
				// 1.289 gives 8.9 and floats, y = 1.238 gives 3.8 and does not; negative y never
				// qualifies.
				if (m_eCurTGroup == gs.TERRAINGROUP.TG_SEMIROUGH && (m_sCurBallPos.y * 10.0f - (int)(m_sCurBallPos.y * 10.0f)) * 10.0f >= 8.0f)
				{
					m_eCurBallExtraState = gs.BALLEXTRASTATE.BEG_ROUGHFLOAT;
				}
			}
		}
	    
        if (bfrontbound)
	    {
            DoTerrainBound(isFlat, colliderhit.normal, ntype2);
	    }
	    else if (bdownbound)
	    {
            DoTerrainBound(isFlat, nextnormal2, ntype2);
            
            // After a down bound the ball is lifted back onto gentle terrain if the bound left it
            // below.
            if (nextnormal.y > gs.CConst.MAX_BOUND_NORMAL && m_sCurBallPos.y < nextterrainheight + ballradius / nextnormal.y)
            {
                m_sCurBallPos.y = nextterrainheight + ballradius / nextnormal.y;
            }
	    }
		else if (m_eCurHoleArea == gs.HOLEAREA.HOLEAREA_EDGE && harea == gs.HOLEAREA.HOLEAREA_ARROUND)
		{
			// Rolling from the edge zone back out to the surrounding ring plays this sound.
			m_eCurBallSoundClip = "ES_HoleBack22";
			m_fCurBallSoundVolume = 1.0f;
		}

	    if (bobject)
	    {
            DoObjectBound(isFlat, bobjectnormal, bobjecttype);
	    }
    }

    /// <summary>
    /// Splits the velocity into a tangential part q and a normal rebound, scaled by the terrain
    /// group's horizontal and vertical rebound rates, with extra factors on the first bound. Spin
    /// then adds velocity sideways to the normal. It handles cup and water contacts, then picks
    /// roll or fly and sets the sound and effect.
    /// </summary>
    public void DoTerrainBound(bool isFlat, UnityEngine.Vector3 n, gs.TERRAINTYPE ttype)
    {
	    UnityEngine.Vector3 v = m_sCurBallVelocity;
	    
	    // Reflecting v makes vdotn below equal -v·n, positive when the ball was moving into the
	    // surface.
	    UnityEngine.Vector3 p_v = UnityEngine.Vector3.Reflect(v, n);
	    UnityEngine.Vector3 q = UnityEngine.Vector3.Cross(n, UnityEngine.Vector3.Cross(v, n)).normalized;
	    
	    UnityEngine.Vector3 s = m_sCurBallSpin;
        float spinDecrease = s.magnitude;
		
		// spinRate applied by Item effect.
		float spinRate = (1.0f + m_pPlayer.GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IEFT8) * 0.01f);
		
        // The item effect value is a percentage, so 20 gives a spinRate of 1.2. On the first bound
        // the skill and item scale the spin used in the velocity push.
        if (m_nBallTerrainBoundCount == 0)
        {
            if (!isFlat)
            {
                Singleton<LogManager>.Instance.Log("First Bound Distance : " + CUtilPlugin.Instance.GetDistXZ(m_sCurBallPos, m_sBallPosRecord[0]) + " (" + m_sBallPosRecord[0] + " -> " + m_sCurBallPos + ")");
            }
            
            if (m_pPlayer.IsSkillUse())
            {
                spinDecrease *= m_pPlayer.GetCurSkillLevelInfo().m_fSpinBeforeCollision;
            }
			spinDecrease *= spinRate;
        }
        
        gs.TERRAINGROUP tgroup = m_pTerrain.GetTerrainGroupByTerrainType(ttype);
        
        // Rebound rates per terrain group, from the weather-dependent tables.
        float hrate = CTerrainWeatherInfo.Instance.TERRAINPHYSICS_RH[(int)tgroup];
        float vrate = CTerrainWeatherInfo.Instance.TERRAINPHYSICS_RV[(int)tgroup];
        
	    // A cup contact is classed by its normal: exactly up is the bottom, steeper than
	    // MAX_BOUND_NORMAL is the wall, and anything else is the edge. Flat runs never register
	    // cup contacts.
	    bool BHole = (!isFlat && tgroup == gs.TERRAINGROUP.TG_HOLE);
	    bool BHole_FallHole = (BHole && n.y < gs.CConst.MAX_BOUND_NORMAL);
	    bool BHole_HoleBottom = (BHole && n.y == 1.0f);
	    bool BHole_HoleEdge = (BHole && !BHole_FallHole && !BHole_HoleBottom);
	    
		// Enter HOLE
		if (BHole_HoleBottom)
		{
			// Entering the cup is handled once. The effect depends on shots minus par: for
			// example, -2 is a birdie, -3 or less an eagle, and -1 par. Each has a long variant
			// when the shot started more than 5 units away.
			if (!m_bHoleBottomCollide)
			{
				m_bHoleBottomCollide = true;
				
				m_eCurBallSoundClip = "ES_HoleIn";
				m_fCurBallSoundVolume = 1.0f;
				
				int transval = m_pPlayer.GetShotCount() - m_pTerrain.GetParNumber();


				float dist = CUtilPlugin.Instance.GetDistXZ(m_pPlayer.GetBallSourcePosition(),m_pTerrain.GetHolePos());

				bool bLongPutt = (dist>5)? true : false;

				// With item effect 37 active, the ghost effect replaces the others for a score of
				// -2 or better, a long putt, or a non-putter shot from off the fairway.
				if (m_pPlayer.GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IEFT37) > 0 &&
					(transval <= -2 || bLongPutt || (m_pPlayer.GetClubGroup() != NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER && m_pPlayer.GetBallTerrainType() != gs.TERRAINTYPE.TT_FAIRWAY)))
					m_eCurBallEffect = gs.INGAMEEFFECT.IGE_HOLE_GHOST;
				else if (transval <= -3)
					m_eCurBallEffect = (bLongPutt)? gs.INGAMEEFFECT.IGE_HOLE_EAGLELONG : gs.INGAMEEFFECT.IGE_HOLE_EAGLE;
				else if (transval == -2)
					m_eCurBallEffect = (bLongPutt)? gs.INGAMEEFFECT.IGE_HOLE_BIRDIELONG : gs.INGAMEEFFECT.IGE_HOLE_BIRDIE;
				else if (transval == -1)
					m_eCurBallEffect = (bLongPutt)? gs.INGAMEEFFECT.IGE_HOLE_LONG : gs.INGAMEEFFECT.IGE_HOLE_PAR;
				else
				{
					if(bLongPutt)
						m_eCurBallEffect = gs.INGAMEEFFECT.IGE_HOLE_LONG;
				}
			}
			
			m_bCurBallHoleBottomBound = true;
		}

	    UnityEngine.Vector3 velocity = UnityEngine.Vector3.zero;

        float vdotq = UnityEngine.Vector3.Dot(v, q);
	    float vdotn = UnityEngine.Vector3.Dot(p_v, n);

        // First-bound multipliers, scaled by the engine's effrate, apply only while no terrain
        // bound has been counted yet.
        float horizontal = vdotq * hrate * (m_nBallTerrainBoundCount == 0 ? gs.CConst.BOUND_FIRSTBOUND_EFFECTH * CEngine.Instance.effrate : 1.0f);
        float vertical = vdotn * vrate * (m_nBallTerrainBoundCount == 0 ? gs.CConst.BOUND_FIRSTBOUND_EFFECTV * CEngine.Instance.effrate : 1.0f);

        bool BWater = (tgroup == gs.TERRAINGROUP.TG_WATER);
		
		// The first water contact records its trace offset, which ReplayPhysics uses to hide the
		// ball.
		if (!m_bWaterHazardIn && BWater)
		{
			m_bWaterHazardIn = true;
			m_fWaterHazardInTraceOffset = m_nBallTraceOffset;
		}
		
        // Water keeps the incoming velocity; DoFly zeroes it on the next step because
        // m_bWaterHazardIn is now set.
        if(BWater)
        {
		    // Water lost.
		    velocity = v;
        }
		else if (BHole_FallHole)
		{
			// A ball dropping almost vertically and slowly onto the wall gets double the rebound.
			if (v.normalized.y < -0.8f && v.y > -1.0f / 1000.0f)
			{
                if (gs.CConst.PHYSICS_TEST)
				    Singleton<LogManager>.Instance.LogUnity("HOLE WALL BOUND : " + v + ", " + v.normalized.y);

				horizontal *= 2.0f;
				vertical *= 2.0f;
			}
		}
		
		if (!BWater)
		{
			// Steep edge contacts halve the rebound.
			if (BHole_HoleEdge && n.y < 0.7f)
			{
				horizontal *= 0.5f;
				vertical *= 0.5f;
			}
		
			velocity.x = q.x * horizontal + n.x * vertical;
			velocity.y = q.y * horizontal + n.y * vertical;
			velocity.z = q.z * horizontal + n.z * vertical;
			
			// Spin effect to Velocity.
			UnityEngine.Vector3 axis = UnityEngine.Vector3.Cross(n, s.normalized);
			float size_temp_spin = UnityEngine.Mathf.Abs(UnityEngine.Vector3.Dot(n, s.normalized));
			float size_temp_velocity = UnityEngine.Mathf.Abs(UnityEngine.Vector3.Dot(n, velocity));
			
			
			float velocityincrease = (1 - size_temp_spin) * spinDecrease * size_temp_velocity * gs.CConst.BOUND_SPIN_EFFECT;
			velocity.x += axis.x * velocityincrease;
			velocity.y += axis.y * velocityincrease;
			velocity.z += axis.z * velocityincrease;
		}

	    m_sCurBallVelocity = velocity;
	    // Spin is reduced by a fixed factor on every terrain bound.
	    m_sCurBallSpin *= gs.CConst.BOUND_SPIN_CHANGE;

        if (m_nBallTerrainBoundCount == 0)
        {
            if (m_pPlayer.IsSkillUse())
            {
                spinDecrease *= m_pPlayer.GetCurSkillLevelInfo().m_fSpinAfterCollision;
            }
			spinDecrease *= spinRate;
        }

        float vdotnresult = UnityEngine.Vector3.Dot(m_sCurBallVelocity, n);

        // The ball rolls when the surface is gentle and the outgoing normal speed is below the
        // lift-off threshold, unless this is an edge hit leaving nearly vertically; otherwise it
        // flies with a bounce sound.
        if (!BWater && n.y >= gs.CConst.MAX_BOUND_NORMAL && vdotnresult < gs.CConst.MIN_BOUND_TOFLY_VELOCITY &&
            !(BHole_HoleEdge && UnityEngine.Mathf.Abs(velocity.normalized.y) > 0.8f))
        {
            m_eCurBallState = gs.BALLSTATE.BS_ROLL;
        }
        else
        {
            m_eCurBallState = gs.BALLSTATE.BS_FLY;

	        if (!isFlat)
	        {
                // Volume grows with normal speed and saturates at 1; for example, 0.003 gives 0.6.
                float soundvolume = UnityEngine.Mathf.Min(1.0f, vdotnresult * 200.0f);

		        switch (tgroup)
		        {
		        case gs.TERRAINGROUP.TG_TGREEN:
		        case gs.TERRAINGROUP.TG_FAIRWAY:
		        case gs.TERRAINGROUP.TG_CARA:
		        case gs.TERRAINGROUP.TG_GREEN:
			        m_eCurBallSoundClip = "ES_Fall_FairwayGreen";
                    m_fCurBallSoundVolume = soundvolume;
				
			        // The bounce effect plays only on the first bound, and on fairway and green
			        // only when strong enough.
			        if (m_nBallTerrainBoundCount == 0 && vdotnresult > 0.002f)
			        {
				        if(tgroup == gs.TERRAINGROUP.TG_FAIRWAY)
					        m_eCurBallEffect = gs.INGAMEEFFECT.IGE_BALLBOUND_FAIRWAY;
				        else
                            m_eCurBallEffect = gs.INGAMEEFFECT.IGE_BALLBOUND_GREEN;
			        }
			        break;
			    
		        case gs.TERRAINGROUP.TG_SEMIROUGH:
		        case gs.TERRAINGROUP.TG_HEAVYROUGH:
			        m_eCurBallSoundClip = "ES_Fall_Rough";
				    m_fCurBallSoundVolume = soundvolume;
				
			        if (m_nBallTerrainBoundCount == 0)
				        m_eCurBallEffect = gs.INGAMEEFFECT.IGE_BALLBOUND_ROUGH;
			        break;
			    
		        case gs.TERRAINGROUP.TG_BUNKER:
			        m_eCurBallSoundClip = "ES_Fall_Bunker";
			        m_fCurBallSoundVolume = soundvolume;
				
			        // A steep, strong landing in a bunker plugs the ball. Motion is zeroed and the
			        // ball sinks by 2r×min(0.6, 0.3+(x-0.0009)×500); for example, x = 0.0013 gives
			        // 0.5, one radius.
			        if (vdotnresult > 0.0009f && UnityEngine.Vector3.Angle(v, n) > 110.0f)
			        {
				        m_eCurBallExtraState = gs.BALLEXTRASTATE.BES_BUNKEREGG;
				        m_sCurBallVelocity = UnityEngine.Vector3.zero;
				        m_sCurBallAccel = UnityEngine.Vector3.zero;
				        m_sCurBallPos.y -= (gs.CConst.BALL_RADIUS_UNITY * 2.0f) * UnityEngine.Mathf.Min(0.6f, 0.3f + (vdotnresult - 0.0009f) * 500.0f);
					
						m_eCurBallEffect = gs.INGAMEEFFECT.IGE_BALLBOUND_BUNKER;
				    }
			        break;
			    
		        case gs.TERRAINGROUP.TG_ROCK:
		        case gs.TERRAINGROUP.TG_ROAD:
			        m_eCurBallSoundClip = "ES_Fall_Rock";
				    m_fCurBallSoundVolume = soundvolume;
			        break;
			    
		        case gs.TERRAINGROUP.TG_WATER:
			        m_eCurBallSoundClip = "ES_Fall_Water";
                    m_fCurBallSoundVolume = 1.0f;
			        break;
			    
		        case gs.TERRAINGROUP.TG_HOLE:
			        break;
		        }
	        }
        }

		// DoMove reads this flag to record the bound and, in flat mode, to count it.
		m_bCurBallTerrainBound = true;
	}

    /// <summary>
    /// Applies an object hit by type. Trees halve the speed without reflecting, at most once per
    /// second. Rocks reflect at 30%. A stake reflects at 70% only if no object bound was recorded
    /// yet and is ignored afterwards. Any other object reflects at 50%. Every handled hit forces
    /// flight.
    /// </summary>
    public void DoObjectBound(bool isFlat, UnityEngine.Vector3 n, gs.OBJECTTYPE otype)
    {
	    if (otype == gs.OBJECTTYPE.OT_TREE)
	    {
		    // Tree hits within one second of the previous accepted one are ignored completely.
		    if (m_fLastTreeLeafBoundTime > 0.0f && m_fCurTime - m_fLastTreeLeafBoundTime < 1.0f)
			    return;
		    m_fLastTreeLeafBoundTime = m_fCurTime;
	    }

	    if (otype == gs.OBJECTTYPE.OT_TREE)
	    {
		    m_sCurBallVelocity *= 0.5f;
		    m_eCurBallSoundClip = "ES_Fall_Rough";
		    m_fCurBallSoundVolume = 1.0f;
	    }
	    else if (otype == gs.OBJECTTYPE.OT_ROCK)
	    {
		    m_sCurBallVelocity = UnityEngine.Vector3.Reflect(m_sCurBallVelocity, n) * 0.3f;
		    m_eCurBallSoundClip = "ES_Fall_Rock";
		    m_fCurBallSoundVolume = 1.0f;
	    }
	    else if (otype == gs.OBJECTTYPE.OT_STAKE)
	    {
		    // The check uses the count of all object bounds, so a stake hit after any earlier
		    // object hit is skipped.
		    if(m_nBallObjectBoundCount == 0)
		    {
                m_sCurBallVelocity = UnityEngine.Vector3.Reflect(m_sCurBallVelocity, n) * 0.7f;
                m_eCurBallSoundClip = "ES_Fall_Rock";
                m_fCurBallSoundVolume = 1.0f;
            }
            else
            {
                return;
            }
	    }
	    else
	    {
		    m_sCurBallVelocity = UnityEngine.Vector3.Reflect(m_sCurBallVelocity, n) * 0.5f;
		    m_eCurBallSoundClip = "ES_Fall_Rock";
		    m_fCurBallSoundVolume = 1.0f;
	    }
	    if (otype != gs.OBJECTTYPE.OT_STAKE)
	    {
		    // A non-stake bounce keeps at least speed 0.003 in its direction; for example, 0.0015
		    // is doubled.
		    if (m_sCurBallVelocity.magnitude < 0.003f)
			    m_sCurBallVelocity *= 0.003f / m_sCurBallVelocity.magnitude;
	    }
		
	    m_sCurBallSpin *= gs.CConst.BOUND_SPIN_CHANGE;
	    m_eCurBallState = gs.BALLSTATE.BS_FLY;

	    m_bCurBallObjectBound = true;
    }
	
	/// <summary>
	/// Top spin goes on the horizontal axis perpendicular to the XZ motion and side spin on y. For
	/// example, velocity along +X gives (0, side, top). The horizontal speed must be nonzero.
	/// </summary>
	public UnityEngine.Vector3 MakeSpin(float tspinamount, float sspinamount, UnityEngine.Vector3 velocity)
	{
		float magnitude = CUtil.Instance.GetMagnitudeXZ(velocity);
		
		float dirVerticalByhypotherous = velocity.z / magnitude; // sinTheta
		float dirHorizontalByhypotherous = velocity.x / magnitude; // cosTheta
		
		UnityEngine.Vector3 output = new UnityEngine.Vector3(-tspinamount * dirVerticalByhypotherous, sspinamount, tspinamount * dirHorizontalByhypotherous);
		
		return output;
	}
	
	/// <summary>
	/// Linear interpolation over the club's distance range plus 50. For example, with speeds 100 to
	/// 200 over distances 50 to 150, a distance of 100 gives 200.
	/// </summary>
	private float GetClubMaxBallSpeed(gs.CLUBTYPE clubkind, float curclubmaxdist)
	{
		float clubspeedminimum = gs.CConst.CLUBSPEEDATMINDIST[(int)clubkind];
		float clubspeedmaximum = gs.CConst.CLUBSPEEDATMAXDIST[(int)clubkind];
		float clubdistminimum = gs.CConst.CLUBMINDIST[(int)clubkind];
		float clubdistmaximum = gs.CConst.CLUBMAXDIST[(int)clubkind];
		
		// The distance is clamped to [club minimum, club maximum × 1.1], or × testFixed in
		// test-fly mode, so speeds can extrapolate slightly past the table.
		if (CEngine.Instance.testFly)
			curclubmaxdist = CUtilPlugin.Instance.GetMinMaxRestriction(curclubmaxdist, clubdistminimum, clubdistmaximum * CEngine.Instance.testFixed);
		else
			curclubmaxdist = CUtilPlugin.Instance.GetMinMaxRestriction(curclubmaxdist, clubdistminimum, clubdistmaximum * 1.1f);
		
		return (clubspeedminimum + (clubspeedmaximum - clubspeedminimum) * (curclubmaxdist - clubdistminimum) / (clubdistmaximum - clubdistminimum)) + 50.0f;
	}

	/// <summary>
	/// Same interpolation and clamp as the speed, without the added offset.
	/// </summary>
	public float GetClubAngle(gs.CLUBTYPE clubkind, float curclubmaxdist)
	{
		float clubanglemininum = gs.CConst.CLUBANGLEATMINDIST[(int)clubkind];
		float clubanglemaximum = gs.CConst.CLUBANGLEATMAXDIST[(int)clubkind];
		float clubdistminimum = gs.CConst.CLUBMINDIST[(int)clubkind];
		float clubdistmaximum = gs.CConst.CLUBMAXDIST[(int)clubkind];
		
		if (CEngine.Instance.testFly)
			curclubmaxdist = CUtilPlugin.Instance.GetMinMaxRestriction(curclubmaxdist, clubdistminimum, clubdistmaximum * CEngine.Instance.testFixed);
		else
			curclubmaxdist = CUtilPlugin.Instance.GetMinMaxRestriction(curclubmaxdist, clubdistminimum, clubdistmaximum * 1.1f);
		
		return clubanglemininum + (clubanglemaximum - clubanglemininum) * (curclubmaxdist - clubdistminimum) / (clubdistmaximum - clubdistminimum);
	}

    /// <summary>
    /// Back spin grows with ball speed times the sine of the loft, divided by 0.18×π×ball radius.
    /// </summary>
    private float GetClubBackSpin(float ballspeed, float clubangle)
    {
        return ballspeed * UnityEngine.Mathf.Sin(clubangle * gs.CConst.D2R) / (0.18f * gs.CConst.PI * gs.CConst.BALL_RADIUS);
    }
}
