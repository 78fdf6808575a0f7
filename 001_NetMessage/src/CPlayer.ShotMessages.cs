/*
 * Processes shot-related network messages for one player and keeps its shot state in step with the
 * server. GAME_NOT_GAME_SHOT_EX fills m_CLastShotInfo with a remote player's launch data.
 * GAME_NOT_GAME_SHOT_EX2 adds where the ball stopped and the bezier flight path, awards turn game
 * points and starts the replay. The result handlers then settle m_nResultShotCount and advance
 * m_nShotCount. For long-putting and near-pin rules they also record distance and time scores per
 * round, using GetShotCount() - 1 as the zero-based round index. Unplayable and mulligan handlers
 * move the ball back and roll counts, wind, club and records back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using gs;
using NetMessage;

public partial class CPlayer : CPlayerBase {

    //Shadow Renderer
    private static RenderTexture m_sShadowRenderTexture = null;

    /// <summary>
    /// Fills m_CLastShotInfo from a SHOT_INFO1 with the same mapping as GAME_NOT_GAME_SHOT_EX, but
    /// changes no shot count or player state.
    /// </summary>
    public void ShotInfoSetting(NetMessage.SHOT_INFO1 shotInfo)
    {
        m_CLastShotInfo.m_fShotSwingTime        = Time.realtimeSinceStartup;
        // Impact is assumed 2 seconds after the swing, and the stop time is set far ahead until
        // GAME_NOT_GAME_SHOT_EX2 works out the real one from the bezier timing.
        m_CLastShotInfo.m_fShotImpactTime       = m_CLastShotInfo.m_fShotSwingTime + 2.0f;
        m_CLastShotInfo.m_fShotStopTime         = Time.realtimeSinceStartup + 100.0f;
        m_CLastShotInfo.m_eShotClubType         = CUtil.Instance.GetClientClubType((NetMessage.eCLUB_TYPE)shotInfo.clubType);
        m_CLastShotInfo.m_sShotStartPos         = new Vector3((float)shotInfo.ballposx, (float)shotInfo.ballposy, (float)shotInfo.ballposz);
        m_CLastShotInfo.m_sShotTargetPos        = new Vector3((float)shotInfo.balldstx, (float)shotInfo.balldsty, (float)shotInfo.balldstz);
        // The stop position starts equal to the launch position; only the later stop data moves
        // it.
        m_CLastShotInfo.m_sShotStopPos          = m_CLastShotInfo.m_sShotStartPos;
        m_CLastShotInfo.m_fShotSpeed            = shotInfo.ballspeed;
        m_CLastShotInfo.m_fShotYAngle           = shotInfo.strokeAddedYangle;
        m_CLastShotInfo.m_fShotXZAngle          = shotInfo.strokeAddedXZangle;
        m_CLastShotInfo.m_fShotTSpinAmount      = shotInfo.gaugeTopspin;
        m_CLastShotInfo.m_fShotSSpinAmount      = shotInfo.gaugeSidespin;
        // The catch zone arrives 1-based, so 3 becomes enum value 2, while 0 or a negative value
        // falls back to IZ_NORMAL.
        m_CLastShotInfo.m_eShotImpactZone       = (IMPACTZONE)(shotInfo.gaugeCatchzoneType > 0 ? (shotInfo.gaugeCatchzoneType - 1) : (int)IMPACTZONE.IZ_NORMAL);
        m_CLastShotInfo.m_eShotStartTerrainType = (TERRAINTYPE)shotInfo.startAreaType;
        m_CLastShotInfo.m_nShotSkillUse = shotInfo.skillUse;
        m_CLastShotInfo.m_eShotSkill = (gs.SKILL)shotInfo.skillInfo.skillId;

    }

	public void		GAME_NOT_GAME_SHOT_EX( NetMessage.sGAME_NOT_GAME_SHOT_EX msg )
	{
		// Only a remote player's shot is applied here, so the local player's own shot data is
		// never overwritten by the echo.
		if (m_bMyPlayer == false)
		{
			// Runs before m_CLastShotInfo is overwritten, so the longest-shot check still sees the
			// previous shot.
			CheckLongestShot();
			m_CLastShotInfo.m_fShotSwingTime		= Time.realtimeSinceStartup;
			m_CLastShotInfo.m_fShotImpactTime		= m_CLastShotInfo.m_fShotSwingTime + 2.0f;
			m_CLastShotInfo.m_fShotStopTime			= Time.realtimeSinceStartup + 100.0f;
			m_CLastShotInfo.m_eShotClubType			= CUtil.Instance.GetClientClubType( (NetMessage.eCLUB_TYPE)msg.shotInfo.clubType );
			m_CLastShotInfo.m_sShotStartPos			= new Vector3( (float)msg.shotInfo.ballposx, (float)msg.shotInfo.ballposy, (float)msg.shotInfo.ballposz );
			m_CLastShotInfo.m_sShotTargetPos		= new Vector3( (float)msg.shotInfo.balldstx, (float)msg.shotInfo.balldsty, (float)msg.shotInfo.balldstz );
			m_CLastShotInfo.m_sShotStopPos			= m_CLastShotInfo.m_sShotStartPos;
			m_CLastShotInfo.m_fShotSpeed			= msg.shotInfo.ballspeed;
			m_CLastShotInfo.m_fShotYAngle			= msg.shotInfo.strokeAddedYangle;
			m_CLastShotInfo.m_fShotXZAngle			= msg.shotInfo.strokeAddedXZangle;
			m_CLastShotInfo.m_fShotTSpinAmount		= msg.shotInfo.gaugeTopspin;
			m_CLastShotInfo.m_fShotSSpinAmount		= msg.shotInfo.gaugeSidespin;
			m_CLastShotInfo.m_eShotImpactZone		= (IMPACTZONE)(msg.shotInfo.gaugeCatchzoneType > 0 ? (msg.shotInfo.gaugeCatchzoneType - 1) : (int)IMPACTZONE.IZ_NORMAL);
			m_CLastShotInfo.m_eShotStartTerrainType = (TERRAINTYPE)msg.shotInfo.startAreaType;
			m_CLastShotInfo.m_nShotSkillUse			= msg.shotInfo.skillUse;
			m_CLastShotInfo.m_eShotSkill = (gs.SKILL)msg.shotInfo.skillInfo.skillId;

			// The shot count is taken from the settled result count plus one, not from the current
			// m_nShotCount.
			SetShotCount( m_nResultShotCount + 1 );
			// The active player watches the shot with its gauge power applied; a player that is
			// not active only switches to PS_SHOT.
			if (m_bActive == true)
			{
				m_CGauge.SetPowerPercent( msg.shotInfo.gaugePowerPercent );
				StartObserveShot(false);
			}
			else
			{
				SetState( PLAYERSTATE.PS_SHOT );
			}

			// Cleared until GAME_NOT_GAME_SHOT_RESULT with a message arrives and sets it again.
			mRcvShotResult = false;
		}

		Singleton<LogManager>.Instance.Log( "GameFlow-NotShotEx : " + m_sPlayerName + ", " + m_nShotCount + ", " + m_nResultShotCount );
	}

	public void GAME_NOT_GAME_SHOT_TIMEOVER(NetMessage.sGAME_NOT_GAME_SHOT_TIMEOVER msg)
	{
		// Under long-putting or near-pin rules a time-over only ends the local player's round
		// through SpecialGameRule and leaves both counts alone.
		if (RoomManager.Instance.IsLongPuttingOrNearPinRule() == true)
		{
			if(IsMyPlayer() == true)
				SpecialGameRule.Instance.TimeOver();
			return;
		}
		
		// Under other rules a time-over costs a stroke: both the result count and the shot count
		// go up by one.
		m_nResultShotCount++;
		SetShotCount(m_nShotCount + 1);
	}

	/// <summary>
	/// Tags the point type with the current course index so the point belongs to this hole's turn
	/// list.
	/// </summary>
	public void AddGamePoint( gs.GPSHOTRESULTTYPE gptype )
	{
		int holeIndex = CTerrain.Instance().GetCourseIndex();
		m_sGamePointThisTurn.Add( new CGamePoint( holeIndex, gptype ) );
	}

	public void		GAME_NOT_GAME_SHOT_EX2( NetMessage.sGAME_NOT_GAME_SHOT_EX2 msg )
	{
		// True while no player has yet been recorded as the first to hole out on this hole.
		bool bFirstHolePlayer = ( CPlayerManager.FirstHolePlayerInstance() == null );
		// The local player holing out first outside PvP and gamble matches is recorded; the bonus
		// point is added only in PVP or PVP tournament rooms.
		if ( bFirstHolePlayer && IsHoleOut() && m_bMyPlayer &&
			 !PvpMatchMgr.Instance.IsPvpMatch() && !RoomManager.Instance.IsGambleMatchMode() )
		{
			CPlayerManager.SetFirstHoleOutPlayer( this );
			int holeIndex = CTerrain.Instance().GetCourseIndex();
			//미라클 샷
			if ( RoomManager.Instance.IsPVPTournament() || RoomManager.Instance.IsPVP() )
				m_sGamePointThisTurn.Add( new CGamePoint( holeIndex, gs.GPSHOTRESULTTYPE.HOLEINONEANOTHER ) );
		}

		// Reaching the green for the first time with this shot earns a NICEAPPROACH point.
		if (msg.isFirstOnGreen == 1 )
		{
			//어프로치
			int holeIndex = CTerrain.Instance().GetCourseIndex();
			m_sGamePointThisTurn.Add( new CGamePoint( holeIndex, gs.GPSHOTRESULTTYPE.NICEAPPROACH ) );
		}

		// In a PvP match, or on a gamble-mode extra hole, the local player who has not holed out
		// gets the result-point screen, and the UGUI switch is turned off.
		if (IsMyPlayer() && IsHoleOut() == false && !TutorialManager.Instance.IsTutorialPlaying() && !IntroTutorialMgr.Instance.IsIntroMode() )
		{
			if( PvpMatchMgr.Instance.IsPvpMatch() || 
				(RoomManager.Instance.IsGambleMatchMode() && GambleMatchManager.Instance.IsExtraHole()) )
			{
				UIManager.Instance.Push<UI_ResultPoint> ("ResultPoint/ResultPoint");
				UIManager.Instance.SetSwitchGUIEnable( UIManager.eGUIType.UGUI, false );
			}
		}

		Singleton<LogManager>.Instance.Log( "GameFlow-NotShotEx2 : " + m_sPlayerName + ", " + m_nShotCount + ", " + m_nResultShotCount + ", First Holeout " + bFirstHolePlayer );

		// In PvP and gamble modes the server's stop position and terrain replace those of every
		// player, the local one included.
		if( PvpMatchMgr.Instance.IsPvpMatch() ||
			RoomManager.Instance.IsGambleMatchMode())
		{
			m_CLastShotInfo.m_sShotStopPos		= new Vector3( (float)((NetMessage.SHOT_INFO2)msg.shotInfo).ballresultx, (float)((NetMessage.SHOT_INFO2)msg.shotInfo).ballresulty, (float)((NetMessage.SHOT_INFO2)msg.shotInfo).ballresultz );
			m_CLastShotInfo.m_eShotStopTerrainType	= (TERRAINTYPE)((NetMessage.SHOT_INFO2)msg.shotInfo).endAreaType;
		}
	
		if ( m_bMyPlayer == false )
		{
			// The last bezier time is in milliseconds; a value of 3500 puts the stop 3.5 s after
			// impact, which is 5.5 s after the swing.
			m_CLastShotInfo.m_fShotStopTime				= m_CLastShotInfo.m_fShotImpactTime + msg.shotInfo.lshotbeziertime[CConst.SHOT_BEZIERPOINT_COUNT-1] * 0.001f;
			m_CLastShotInfo.m_sShotStopPos				= new Vector3( (float)((NetMessage.SHOT_INFO2)msg.shotInfo).ballresultx, (float)((NetMessage.SHOT_INFO2)msg.shotInfo).ballresulty, (float)((NetMessage.SHOT_INFO2)msg.shotInfo).ballresultz );
			m_CLastShotInfo.m_eShotStopTerrainType		= (TERRAINTYPE)((NetMessage.SHOT_INFO2)msg.shotInfo).endAreaType;

			// A remote player is detected as first to hole out by its stop terrain being TT_HOLE,
			// again only outside PvP and gamble modes.
			if ( PvpMatchMgr.Instance.IsPvpMatch() == false &&
				 RoomManager.Instance.IsGambleMatchMode() == false &&
				 bFirstHolePlayer && m_CLastShotInfo.m_eShotStopTerrainType == TERRAINTYPE.TT_HOLE )
			{
				//미라클 샷의 경우, (티샷홀인원체크같은것은 우선적으로 배제)
				CPlayerManager.SetFirstHoleOutPlayer( this );
				int holeIndex = CTerrain.Instance().GetCourseIndex();
				if ( RoomManager.Instance.IsPVPTournament() || RoomManager.Instance.IsPVP() )
					m_sGamePointThisTurn.Add( new CGamePoint( holeIndex, gs.GPSHOTRESULTTYPE.HOLEINONEANOTHER ) );
			}

			// The ball needs the path points and their times before the replay starts, because
			// StartBezierShot only switches states.
			m_CBall.SetBezierPoints( msg.shotInfo.fshotbezier, msg.shotInfo.lshotbeziertime );
			StartBezierShot();
		}
	}

	/// <summary>
	/// Acts only for a player that is not active (spectating): it turns the ball on if needed,
	/// parks it in BS_WAITBEZIER and moves the player to PS_SHOTCALCULATE.
	/// </summary>
	public void StartBezierShot()
	{
        //관전일 때
        if (m_bActive == false)
        {
            if (m_CBall.IsActive() == false)
                m_CBall.SetActive( true );

            m_CBall.SetState( BALLSTATE.BS_WAITBEZIER );
            SetState( PLAYERSTATE.PS_SHOTCALCULATE );
        }
	}


	public void GAME_REQ_GAME_SHOT_RESULT()
	{
		if (RoomManager.Instance.IsLongPuttingOrNearPinRule() == true)
		{
			if (SpecialGameRule.Instance.IsAllRoundingEnd(GetShotCount()) == true)
			{
			}
		}
		
		Singleton<LogManager>.Instance.Log( "GameFlow-ReqShotResult : " + m_sPlayerName + ", " + m_nShotCount + ", " + m_nResultShotCount );
		// The packet state becomes PS_SHOTEND in every game, but the request goes to the server
		// only in multiplayer games.
		m_ePlayerPacketState = PLAYERSTATE.PS_SHOTEND;
		NetMessage.sGAME_REQ_GAME_SHOT_RESULT msg = new NetMessage.sGAME_REQ_GAME_SHOT_RESULT( OnError );
		msg.checksum = 0;

		if( RoomManager.Instance.IsMultiGame() )
			CNetwork.Instance.GAME_REQ_GAME_SHOT_RESULT( msg );
	}

	public void GAME_NOT_GAME_SHOT_RESULT()
	{
		// The shot is over: no shot in flight is left to replay when the next hole or round starts.
		Singleton<GameHistoryManager>.Instance.mTempCurShotInfo = null;
		// Under long-putting or near-pin rules the result count equals the shot count, the round's
		// distance and time scores are stored, and the next round starts.
		if (RoomManager.Instance.IsLongPuttingOrNearPinRule() == true)
		{
			m_nResultShotCount = GetShotCount();

			float distance = SetRemainRageScore();
            // The round index is zero-based, so the first shot scores round 0.
            int allowTime = GetSinglePlayGameTime(distance, m_nResultShotCount - 1);
            
            SetTimeScore(allowTime);
            
			// A remote ball stopping within 0.08 of the hole counts as holed and is hidden.
			if (IsMyPlayer() == false && distance <= 0.08f)
			{
				GetBall().SetActive(false);
			}

			if (IsMyPlayer() == true)
			{
				// The saved last-round time and the time-over flag are cleared before the hole
				// result is checked against career missions.
				SaveManager.Instance.SaveSpecialRuleGameLastTime(false);
				m_bSpecialGameLastRoundTimeOver = false;
				SpecialGameRuleHoleScores HallResult = SpecialGameRule.Instance.GetHallResult(GetPlayerName());
				WorldCareerManager.Instance.MissionClearChecker(HallResult);
			}
				
			SetShotCount(m_nResultShotCount + 1);
				
			return;
		}

		// The result is the shot count plus one if the ball stopped in OB or water, capped at
		// twice par; par 4 with 5 shots into water gives min(8, 6) = 6, and 8 shots into water
		// stays at 8.
		m_nResultShotCount = Mathf.Min( CTerrain.Instance().GetParNumber() * 2,
										m_nShotCount + ( CTerrain.Instance().IsOBWaterTerrainType( CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType ) ? 1 : 0 ) );
	}

    /// <summary>
    /// Returns the allowed or used time in milliseconds for a special-rule round. It starts from
    /// the passing time in seconds times 1000, or from the saved time after a last-round restart,
    /// which clears the restart flag so the saved time is used only once.
    /// </summary>
    public int GetSinglePlayGameTime(float aDistance, int aResultRound)
    {
        int allowTime = (int)(SpecialGameRule.Instance.m_fPassingTime*1000.0f);
        if (SpecialGameRule.Instance.m_bLastRoundRestart)
        {
            allowTime = SaveManager.Instance.LoadSpecialRuleGameLastTime();
            SpecialGameRule.Instance.m_bLastRoundRestart = false;
        }

        // In long putting, a ball not holed gets the round's limit plus one second.
        if (RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING &&
            aDistance > 0.08f)
        {
            // Rounds past the end of the limit table keep the earlier value instead of indexing
            // out of range.
            if( SpecialGameRule.Instance.GetCurrentLimitTimes().Length > aResultRound )
                allowTime = SpecialGameRule.Instance.GetCurrentLimitTimes()[aResultRound] * 1000 + 1000;
        }


        if (RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
        {
            if(IsMyPlayer() == false)
            {
                // A holed remote ball gets a random time from 5000 up to the round limit, or up to
                // the AI's own bounds for an AI player; UnityEngine.Random.Range with ints never
                // returns the maximum.
                if (SpecialGameRule.Instance.GetCurrentLimitTimes().Length > aResultRound && aDistance <= 0.08f)
                {
                    int nMaxTime = SpecialGameRule.Instance.GetCurrentLimitTimes()[aResultRound] * 1000;
                    int nMinTime = 5000;

                    NetAIPlayer pAIPlayer = GetNetPlayer() as NetAIPlayer;
                    if (pAIPlayer != null)
                    {
                        nMaxTime = pAIPlayer.m_SpecialRulesAiData.m_nLongPuttingHoleInMaxTime * 1000;                        
                        nMinTime = pAIPlayer.m_SpecialRulesAiData.m_nLongPuttingHoleInMinTime * 1000;
                    }

                    allowTime = UnityEngine.Random.Range(nMinTime, nMaxTime);
                }
            }
        }

        // After a last-round time-over the round limit plus 3000 ms wins over every earlier value,
        // for both long putting and near pin.
        if (m_bSpecialGameLastRoundTimeOver == true)
        {
            if (SpecialGameRule.Instance.GetCurrentLimitTimes().Length > aResultRound)
            {
                int OverTime = 0;

                if (RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
                    OverTime = 3000;
                else if (RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN)
                    OverTime = 3000;

                allowTime = SpecialGameRule.Instance.GetCurrentLimitTimes()[aResultRound] * 1000 + OverTime;
            }
        }

        return allowTime;
    }

    
	/// <summary>
	/// Trusts the server's stroke count and, for a remote ball that stopped in the hole, queues a
	/// celebration keyed by the unique id, the player and the stroke.
	/// </summary>
	public void GAME_NOT_GAME_SHOT_RESULT( NetMessage.sGAME_NOT_GAME_SHOT_RESULT msg )
	{
		m_nResultShotCount = msg.shotCnt;

		if(m_CLastShotInfo.m_eShotStopTerrainType == TERRAINTYPE.TT_HOLE && !m_bMyPlayer)
		{
			//unique use key & player & stroke
			InGameCelebrateMgr.Instance.AddCelebrateList(msg.uniqueId, this, m_nResultShotCount);
		}

		Singleton<LogManager>.Instance.Log( "GameFlow-NotShotResult : " + m_sPlayerName + ", m_nShotCount : " + m_nShotCount + ", m_nResultShotCount : " + m_nResultShotCount );
		mRcvShotResult = true;

		// Under special rules the server's shot time is scored as is, then the player either
		// finishes with the ball hidden or moves on to the next round.
		if (RoomManager.Instance.IsLongPuttingOrNearPinRule() == true)
		{
			SetRemainRageScore();
			Singleton<LogManager>.Instance.Log( "### GAME_NOT_GAME_SHOT_RESULT msg.shotTime : " + msg.shotTime );
			SetTimeScore((int)msg.shotTime);
            
			if (SpecialGameRule.Instance.IsAllRoundingEnd(GetShotCount()) == true)
			{
				SetState( PLAYERSTATE.PS_FINISH );
				m_CBall.SetActive( false );
			}
			else
			{
				SetShotCount(m_nResultShotCount + 1);
			}

			// The local player's intro replays in the first three rounds after a time-over, unless
			// the player has already reached PS_FINISH or a later state.
			if (IsMyPlayer() == true && GetShotCount() <= 3 && m_bSpecialGameLastRoundTimeOver == true && GetState() < PLAYERSTATE.PS_FINISH)
			{
				PlayIntro();
			}
		}

        // The time-over flag lasts only one result, so it is reset for the local player whatever
        // the rule.
        if (IsMyPlayer() == true)
            m_bSpecialGameLastRoundTimeOver = false;
    }

	/// <summary>
	/// Works out the horizontal distance from the hole to the stop position, applies the near-pin
	/// penalties, rounds to one decimal and stores it times 100 as an int; for example 3.46 becomes
	/// 3.5 and then 350.
	/// </summary>
	public float SetRemainRageScore()
	{
		Vector3 HolePos = CTerrain.Instance().GetHolePos();
		Vector3 BallPos = m_CLastShotInfo.m_sShotStopPos;
		float distance = CUtilPlugin.Instance.GetDistXZ(HolePos, BallPos);

		TERRAINTYPE shotStopTerrainType = m_CLastShotInfo.m_eShotStopTerrainType;

		// In near pin, OB or water scores 30: the local player is judged by the physics OB/water
		// camera flag, a remote player by the stop terrain.
		if (RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN )
		{
			if (IsMyPlayer())
			{
				if (CPhysics.Instance.m_bIsObOrWaterCamera)
				{
					distance = 30.0f;
				}
			}
			else
			{
				if (CTerrain.Instance().IsOBWaterTerrainType(shotStopTerrainType))
				{
					distance = 30.0f;
				}
			}
		}

		// This check comes after the OB/water one, so a missing stop position or a time-over
		// scores 40 even if OB/water applied.
		if (RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN )
		{
			if (BallPos == Vector3.zero || m_bSpecialGameLastRoundTimeOver == true)//비공정에서 뛰어가다가 시간 오버일 경우에 비공 최대치로 걊을 보낸다.
			{
				BallPos = SpecialGameRule.Instance.GetRoundPosition(RoomManager.Instance.HoleLoadInfo.courseIndex,
													RoomManager.Instance.HoleLoadInfo.startHoleIndex,
													RoomManager.Instance.HoleLoadInfo.envHolecupIndex,
													GetShotCount() - 1,
													RoomManager.Instance.IsMultiGame());
				distance = 40.0f;
			}
		}

		distance = Mathf.Round(distance * 10.0f) / 10.0f; 

		SpecialGameRule.Instance.SetRoundRemainDistScore(CTerrain.Instance().GetHoleNumber(), m_sPlayerName, GetShotCount() - 1, (int)(distance * 100.0f), m_bSpecialGameLastRoundTimeOver);
		return distance;
	}

	public void SetTimeScore( int aShotTime )
	{
		// Stores the time under the same hole number, player name and zero-based round index as
		// the distance score.
		SpecialGameRule.Instance.SetRoundTimeScore(CTerrain.Instance().GetHoleNumber(), m_sPlayerName, GetShotCount() - 1, aShotTime);
	}

	/// <summary>
	/// Sets the packet state to PS_WAIT; in multiplayer it lifts the network block reservation
	/// before sending the motion request.
	/// </summary>
	public void	GAME_REQ_GAME_SHOT_MOTION()
	{
		m_ePlayerPacketState = PLAYERSTATE.PS_WAIT;
		NetMessage.sGAME_REQ_GAME_SHOT_MOTION msg
			= new NetMessage.sGAME_REQ_GAME_SHOT_MOTION( OnError );

		if ( RoomManager.Instance.IsMultiGame() == true )
		{
			CNetwork.Instance.SetBlockReservation( false );
			CNetwork.Instance.GAME_REQ_GAME_SHOT_MOTION( msg );
		}

		// In special-rule games the local player's intro plays again for the first three shots
		// while it has not finished.
		if (RoomManager.Instance.IsLongPuttingOrNearPinRule() == true && IsMyPlayer() == true && GetShotCount() <= 3 && GetState() < PLAYERSTATE.PS_FINISH)
		{
			PlayIntro();
		}


	}

	public void GAME_NOT_GAME_NEXT_PLAYER()
	{
		SetNextShot( false );
	}

	/// <summary>
	/// Asks the server to play from the given position as an unplayable ball, with a fixed
	/// one-stroke score.
	/// </summary>
	public void GAME_REQ_GAME_UNPLAYABLE( Vector3 unplayablepos )
	{
		Singleton<LogManager>.Instance.Log( "GameFlow-ReqShotUnplayable : " + m_sPlayerName + ", " + m_nShotCount + ", " + m_nResultShotCount );
		NetMessage.sGAME_REQ_GAME_UNPLAYABLE msg
			= new NetMessage.sGAME_REQ_GAME_UNPLAYABLE( OnError );
		msg.score = 1;
		msg.balldstx = unplayablepos.x;
		msg.balldsty = unplayablepos.y;
		msg.balldstz = unplayablepos.z;

		CNetwork.Instance.GAME_REQ_GAME_UNPLAYABLE( msg );
	}

	/// <summary>
	/// Moves the player to the new position and remembers the previous ball source position. A
	/// plain unplayable costs one stroke and marks the stored mulligan record as unplayable, while
	/// a mulligan return only closes the skill popup and item slots.
	/// </summary>
	public void GAME_NOT_GAME_UNPLAYABLE( Vector3 nextpos, bool isMuligun = false)
	{
		SetPosition( nextpos );
		
		m_sBallPrevPosition = m_sBallSourcePosition;
		if(!isMuligun)
		{
			if (GameHistoryManager.Instance.m_kUseItemRecord != null && GameHistoryManager.Instance.m_kUseItemRecord.MuligunItemUse != null)
			{
				GameHistoryManager.Instance.m_kUseItemRecord.MuligunItemUse.IsUnplayable = true;
				GameHistoryManager.Instance.m_kUseItemRecord.MuligunItemUse.CheckAvailableMuligun();
			}
			SetShotCount( m_nShotCount + 1 );
		}
        else
        {
			UI_SkillButton.msOpenBtn.ClosePopup();
			UI_InGameUseItemController.m_Instance.CloseAllSlot();
        }
        // The reset runs in both cases; the active player then gets a screen fade and a fixed
        // camera that is restarted or switched to.
        Reset();

        if( m_bActive == true )
		{
			m_pSceneMainGame.StartScreenFade( false, false, false );
			
			if( CameraManager.Instance.IsFixedCam() )
			{
				CameraManager.Instance.CurrentCam.Restart();
			}
			else
			{
				CameraManager.Instance.ChangeState( "FixedCamera" );
			}
		}

		Singleton<LogManager>.Instance.Log( "GameFlow-NotShotUnplayable : " + m_sPlayerName + ", " + m_nShotCount + ", " + m_nResultShotCount );
	}

	public bool OnGreen()
	{
		// With no gauge the player is never treated as on the green.
		if( null == m_CGauge )
		{
			return false;
		}

		return (m_CGauge.GetGaugeFactorType() == GAUGEFACTORTYPE.GF_GREEN);
	}

	/// <summary>
	/// Undoes the latest stored mulligan: it replays the ball to the saved position as an
	/// unplayable, then restores the shot count, wind, club, gauge power, hole and game records,
	/// hole points and skill, and finally drops that record from the list.
	/// </summary>
	public void OnReturn()
	{
		if (m_LastestMuligunInfo == null)
			return;

		Vector3 nextPos = m_LastestMuligunInfo.mPos;
		//unplayable 패킷도 생성한다
		CPlayerManager.MyPlayerInstance().GAME_NOT_GAME_UNPLAYABLE(nextPos, true);
		//카운트도 되돌린다
		bool isWater = CTerrain.Instance().IsOBWaterTerrainType(m_LastestMuligunInfo.m_shotInfo.m_eShotStopTerrainType);
		// A shot that ended in OB or water also added a penalty stroke, so two strokes are taken
		// back; for example 4 becomes 2, or 3 without water.
		int setCount = m_nShotCount - (isWater ? 2 : 1);
		CPlayerManager.MyPlayerInstance().SetShotCount(setCount);

		//바람세기, 클럽, 파워, 계산했던 점수도 되돌린다
		CTerrain.Instance().SetWind((int)LastMuligunInfo.fWindPower, (int)m_LastestMuligunInfo.fWindAngle);
		CPlayerManager.MyPlayerInstance().SetClub(m_LastestMuligunInfo.iIron);
		m_CGauge.LastMuligunPowerPecent = m_LastestMuligunInfo.fPower;
		GameHistoryManager.Instance.m_sHoleRecords[CTerrain.Instance().GetHoleNumber() - 1] = m_LastestMuligunInfo.m_PreHoleRecord;
		GameHistoryManager.Instance.m_sGameRecord = m_LastestMuligunInfo.m_PreGameRecord;
		m_fGamePointThisHole = m_LastestMuligunInfo.m_prePoint;

		if(m_LastestMuligunInfo.m_shotInfo != null){

			// A skill used on the saved shot is selected again; otherwise the skill is reset.
			if (m_LastestMuligunInfo.m_shotInfo.m_nShotSkillUse != 0)
			{
				SetSkill(m_LastestMuligunInfo.m_shotInfo.m_eShotSkill, -1);
			}
			else
			{
				ResetSkill(false);
			}
		}
		m_lstMuligunRecords.Remove(m_LastestMuligunInfo);
	}
};
