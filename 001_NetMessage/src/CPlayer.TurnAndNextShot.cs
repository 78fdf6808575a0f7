/*
 * Runs a player's turn from the moment a shot stops to the next aim. BranchShotStopState reads the
 * stop terrain and picks the next state: hole-in, double par, hole-out, next shot, aim, or a
 * special-rule round end through RoundEnd and NextRound. SetNextShot places the ball, replacing OB
 * and water spots, updates longest-shot stats and the shot count, then calls Reset and StartTurn
 * to rebuild club, target, UI, skills and voice for the new lie. The local player's stop data is
 * read from the shared CPhysics shot info and other players' from m_CLastShotInfo; DoMovePlayerPos
 * and ReadyToLastShot write into that shared info before the ball is placed.
 */
using System;
using UnityEngine;
using gs;
using NetMessage;

/////////////////////////////////////////////////////////////
//
// CPlayer
//
public partial class CPlayer : CPlayerBase
{
	/// <summary>
	/// Callers here pass m_nResultShotCount at hole-out and m_nResultShotCount + 1 when a new shot
	/// starts, so the counter follows the result count.
	/// </summary>
	public void SetShotCount(int shotcount)
	{
		// SetShotCount can be called many times. it must be checked to be different value
		if (m_nShotCount != shotcount)
		{
      if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
      {
      }
      
			// The log runs before the assignment, so it shows the old count, then the new one.
			Singleton<LogManager>.Instance.Log("GameFlow-SetShotCount : " + m_sPlayerName + ", m_nShotCount : " + m_nShotCount + " -> " + shotcount + ", m_nResultShotCount : " + m_nResultShotCount);

			m_nShotCount = shotcount;
		}
	}

	// For Stat
	public void ResetLongestShot()
	{
		// Also zeroes m_CLastShotInfo start and stop, so a following CheckLongestShot for a
		// non-local player measures 0 and leaves the record unchanged.
		m_fLongestShotThisHole = 0.0f;
		m_nLongestShotNumber = 0;
    m_CLastShotInfo.m_sShotStartPos = Vector3.zero;
    m_CLastShotInfo.m_sShotStopPos = Vector3.zero;

	}

	public void ResetLongestShotMatch()
	{
		// The match record is cleared only here; ResetLongestShot leaves it intact, so it spans
		// every hole of the match.
		m_fLongestShotThisMatch = 0.0f;
	}

	public void CheckLongestShot()
	{
		// Distance is measured in the XZ plane only, so height change between start and stop is
		// ignored.
		CShotInfo cur = (m_bMyPlayer) ? CPhysics.Instance.m_CShotInfo : m_CLastShotInfo;
		float distance = CUtilPlugin.Instance.GetDistXZ(cur.m_sShotStartPos, cur.m_sShotStopPos);

		// The comparison is strict: a tie keeps the earlier shot number, e.g. a hole record of 180
		// at shot 1 and another 180 at shot 2 logs "Not Changed".
		if (distance > m_fLongestShotThisHole)
		{
      Singleton<LogManager>.Instance.Log("Longest Shot Changed : " + m_sPlayerName + ", "
				+ m_fLongestShotThisHole + " (Shot " + m_nLongestShotNumber + ") < "
				+ distance + " (Shot " + m_nShotCount + ")");
		}
		else
		{
			Singleton<LogManager>.Instance.Log("Longest Shot Not Changed : " + m_sPlayerName + ", "
				+ m_fLongestShotThisHole + " (Shot " + m_nLongestShotNumber + ") > "
				+ distance + " (Shot " + m_nShotCount + ")");
		}

		if (distance > m_fLongestShotThisHole)
		{
			m_fLongestShotThisHole = distance;
			// SetNextShot calls this before SetShotCount increments, so the number stored is the
			// shot just played.
			m_nLongestShotNumber = m_nShotCount;
			m_fLongestShotTime = Time.realtimeSinceStartup;

			// The match record is only raised from a new hole record, never from a shot that
			// failed to beat the hole's best.
			if (m_fLongestShotThisMatch < m_fLongestShotThisHole)
			{
				m_fLongestShotThisMatch = m_fLongestShotThisHole;
			}
		}
	}

	/// <summary>
	/// 이 값은 홀별로 기록된 최장거리를 리턴합니다.
	/// </summary>
	/// <returns></returns>
	public float GetLongestShot()
	{
		return m_fLongestShotThisHole;
	}

	/// <summary>
	/// 이 값은 라운딩별로 기록된 최장거리를 리턴합니다.
	/// </summary>
	/// <returns></returns>
	public float GetLongestShotMatch()
	{
		return m_fLongestShotThisMatch;
	}

	public float GetLongestShotTime()
	{
		return m_fLongestShotTime;
	}

  public void RoundEnd()
  {
    // Special-rule round end: SpecialGameRule decides from the shot count whether every round is
    // done, and NextRound sets the resulting states.
    int nShotCount = GetShotCount();
    Singleton<LogManager>.Instance.LogWarning("### (" + m_sPlayerName + ")RoundEnd - GetShotCount() : " + nShotCount);
    Singleton<LogManager>.Instance.LogWarning("### (" + m_sPlayerName + ")IsAllRoundingEnd - (" + Singleton<SpecialGameRule>.Instance.IsAllRoundingEnd(nShotCount) + ")");

    bool isRoundingAllEnd = Singleton<SpecialGameRule>.Instance.IsAllRoundingEnd(nShotCount);
    NextRound(isRoundingAllEnd);
    if (!isRoundingAllEnd)
    {
      if (m_bMyPlayer)
      {
        // Only the local player resets the rule's time counting for the new round.
        Singleton<SpecialGameRule>.Instance.ResetTimeCountData(GetShotCount());
      }
      // The restart point depends on course, start hole, cup index and current shot count, so each
      // round can start from a different spot.
      Vector3 vRestartPosition = Singleton<SpecialGameRule>.Instance.GetRoundPosition(Singleton<RoomManager>.Instance.HoleLoadInfo.courseIndex, Singleton<RoomManager>.Instance.HoleLoadInfo.startHoleIndex, Singleton<RoomManager>.Instance.HoleLoadInfo.envHolecupIndex, GetShotCount(), Singleton<RoomManager>.Instance.IsMultiGame());
      Singleton<LogManager>.Instance.LogWarning("### (" + m_sPlayerName + ")lRoundingStartPoint  : " + vRestartPosition);
      // This only writes into the shared physics shot info; SetNextShot reads that stop position
      // for the local player when it places the ball.
      DoMovePlayerPos(vRestartPosition);
    }
  }

  // if true is last roung, false is no last round
  public void NextRound(bool aIsLastRound)
  {
    // next round
    if (Singleton<RoomManager>.Instance.IsMultiGame() == true)
    {
      // In multiplayer the state is NEXTSHOT even on the last round; the last-round handling below
      // applies only to other game types.
      SetState(PLAYERSTATE.PS_NEXTSHOT);
    }
    else
    {
      if (m_bMyPlayer == true)
      {
        SetState(PLAYERSTATE.PS_NEXTSHOT);
      }
      else
      {
        // A non-local player in a non-multi game settles its shot result here instead of moving to
        // NEXTSHOT.
        GAME_NOT_GAME_SHOT_RESULT();
      }

      if (aIsLastRound == true)
      {
        if (m_bMyPlayer == true)
        {
          GAME_NOT_GAME_SHOT_RESULT();
        }
        // On the last round this overrides the NEXTSHOT set just above, so a local player ends in
        // PS_HOLEIN after settling its result.
        SetState(PLAYERSTATE.PS_HOLEIN);
      }
    }
  }

  public void DoSpecialGameRuleShotCountEnd()
  {
    // In a single near-pin game, once the local player's state is PS_HOLEIN or any state declared
    // after it, RoundEnd is skipped, so a later stop cannot restart a finished round.
    if (Singleton<RoomManager>.Instance.IsSpecialRuleGameSingle(NetMessage.eGAME_MODE_.GAME_MODE_SPECIAL_NEARPIN)
      && CPlayerManager.MyPlayerInstance() != null
      && CPlayerManager.MyPlayerInstance().GetState() >= PLAYERSTATE.PS_HOLEIN)
    {
      return;
    }

    RoundEnd();
  }

	private void BranchShotStopState()
	{
		// Same data split as elsewhere: physics shot info for the local player, last shot info for
		// others.
		gs.TERRAINTYPE eCurTerrainType = m_bMyPlayer ? CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType :  m_CLastShotInfo.m_eShotStopTerrainType;
		TERRAINGROUP eCurTerrainGroup = CTerrain.Instance().GetTerrainGroupByTerrainType(eCurTerrainType);

		// A water OB adds one stroke to the count used for the double-par test below.
		bool isOBByWater = false;
		if ( CTerrain.Instance().IsOBWaterTerrainType(eCurTerrainType))
		{
				isOBByWater = true;
		}

		bool isHole = (eCurTerrainGroup == TERRAINGROUP.TG_HOLE);

    // Example: par 4 gives a limit of 8; at shot 7 into OB water, 7 + 1 = 8 reaches the limit, so
    // the state becomes double par. A holed ball and free rounding never count as this case.
    bool isOB = (isHole == false && m_nShotCount + (isOBByWater ? 1 : 0) >= CTerrain.Instance().GetParNumber() * 2 && Singleton<RoomManager>.Instance.IsFreeRounding() == false);

		// A holed ball in a single game taken from more than 7 units away starts a replay and
		// returns without changing state; m_bShotReplaying keeps this from firing twice.
		if (m_bActive && m_bShotReplaying == false && Singleton<RoomManager>.Instance.IsSingleGame() && isHole == true && CUtilPlugin.Instance.GetDistXZ(m_sBallSourcePosition, m_pTerrain.GetHolePos()) > 7.0f)
		{
			StartShotReplay();

			// Boast
			if (m_bMyPlayer && m_nShotCount == 1 && !Singleton<RoomManager>.Instance.IsFreeRounding())
			{
				m_pUIGameMain.ShowHoleInOneBoast();
			}
			return;
		}

		if (isHole == true)
		{
      
      // With long-putting or near-pin rules a holed ball ends the rule's round rather than the
      // hole.
      if ( Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() == true )
      {
        DoSpecialGameRuleShotCountEnd();
      }
      else
      {
        SetState(PLAYERSTATE.PS_HOLEIN);
        m_CBall.SetActive(false);  
      }
		}
		// If Unplayable Area
		else if (isOB == true)
		{
				// Double par is checked before the match-loss and special-rule branches, so it
				// takes priority over both.
				SetState(PLAYERSTATE.PS_DOUBLEPAR);
		}
    else if ((Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && Singleton<PvpMatchMgr>.Instance.IsFixedLose(this))
          || (Singleton<RoomManager>.Instance.IsGambleMatchMode() && Singleton<GambleMatchManager>.Instance.IsFixedLose(this)))
    {
      SetState(PLAYERSTATE.PS_HOLEOUT);
      m_CBall.SetActive(false);

      mConcedeEnd = true;
    }
		else if ( Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() == true )
    {
      DoSpecialGameRuleShotCountEnd();
    }
		// else : Go to next shot
		else
		{
      // The active player goes to NEXTSHOT; any other player goes straight to aim.
      if (m_bActive == true)
      {
				SetState(PLAYERSTATE.PS_NEXTSHOT);
      }
			else
			{
				SetState(PLAYERSTATE.PS_AIM);
			}
	  }
	}

	public void PlayIntro()
	{
		bool isIntro = true;
		// In single games with a game type, the intro shows only when Restart is null.
		if (Singleton<RoomManager>.Instance.IsMultiGame() == false && Singleton<RoomManager>.Instance.GameType != null)
		{
			isIntro = (Singleton<RoomManager>.Instance.GameType.Restart == null) ? true : false;
		}

		// The intro UI is pushed once, while m_CurrentIntro is null; otherwise special-game input,
		// locked by DoMovePlayerPos, is released at once.
		if (Singleton<SpecialGameRule>.Instance.m_CurrentIntro == null && isIntro == true)
    {
			Singleton<SpecialGameRule>.Instance.m_CurrentIntro = UIManager.Instance.Push<SpecialGameRuleIntro>("Custom_Match/Custom_longputting/Custom_long_Movingon", false, false);
    }
    else
    {
      m_bLockSpecialGameInput = false;
    }
	}
  
	public void DoMovePlayerPos(Vector3 aVector)
  {
    if (IsMyPlayer() == true)
    {
      // Input is locked for the local player while it is moved; PlayIntro releases the lock when
      // no intro is pushed.
      m_bLockSpecialGameInput = true;
    }

    Vector3 vRestartPosition = aVector;
    // The height is set to the terrain surface plus the ball radius, so the ball rests on the
    // ground at the new spot.
    vRestartPosition.y = CTerrain.Instance().GetTerrainHeight(vRestartPosition) + CConst.BALL_RADIUS;
    CPhysics.Instance.m_CShotInfo.m_sShotStopPos = vRestartPosition;
    // The terrain type is recomputed for the new spot, so later placement logic sees that spot's
    // lie and not the old one.
    CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType = CTerrain.Instance().GetTerrainType(vRestartPosition);
	}

	public void SetHoleOut()
	{
		// In multiplayer every player's longest shot is checked; in other modes only the local
		// player's.
		if (Singleton<RoomManager>.Instance.IsMultiGame() || m_bMyPlayer == true)
			CheckLongestShot();

		// At hole-out the count becomes the result count itself, with no +1 for a further shot.
		SetShotCount(m_nResultShotCount);
	}

	public void SetNextShot(bool useCheat = false)
	{
		if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot Start : " + m_ePlayerState); }
		SetGamePointTurn(false);

		// A holed-out player is left untouched; everything below prepares the next stroke.
		if (IsHoleOut() == false)
		{
			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot StartScreenFade"); }
			if (m_bActive) {  m_pSceneMainGame.StartScreenFade(false, false, false); }
			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot Save"); }

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot SetPosition"); }
			Vector3 vStopPos = (m_bMyPlayer) ? CPhysics.Instance.m_CShotInfo.m_sShotStopPos : m_CLastShotInfo.m_sShotStopPos;
			gs.TERRAINTYPE eCurTerrainType = (m_bMyPlayer) ? CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType : m_CLastShotInfo.m_eShotStopTerrainType;

			// Pvp Match , Always replace with last stop pos.
			if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode())
			{
				vStopPos = m_CLastShotInfo.m_sShotStopPos;
				eCurTerrainType = m_CLastShotInfo.m_eShotStopTerrainType;
			}

			// useCheat forces the physics shot info; ReadyToLastShot copies a last stop into it
			// before calling this.
			if (useCheat)
			{
				vStopPos = CPhysics.Instance.m_CShotInfo.m_sShotStopPos;
				eCurTerrainType = CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType;				
			}
			
			gs.TERRAINGROUP eCurTerrainGroup = CTerrain.Instance().GetTerrainGroupByTerrainType(eCurTerrainType);

      // An OB lie returns the ball to m_sBallSourcePosition, where the shot was taken; a water lie
      // is moved by GetWaterHazardPosition.
      if (CTerrain.Instance().IsOBTerrainType(eCurTerrainType))
      {
          vStopPos = m_sBallSourcePosition;
      }
      else if (CTerrain.Instance().IsWaterTerrainType(eCurTerrainType))
      {
          vStopPos = GetWaterHazardPosition(vStopPos);
      }
      SetPosition(vStopPos);

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot SetTeePin"); }

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot CheckLongestShot"); }
			// Runs before SetShotCount so the longest-shot record carries the number of the shot
			// just played.
			CheckLongestShot();

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot SetShotCount"); }
			// Example: with a result count of 2 the shot count becomes 3 and the terrain is told
			// shot 3.
			SetShotCount(m_nResultShotCount + 1);

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot Terrain"); }
			CTerrain.Instance().SetNextShot(m_nResultShotCount + 1);

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot Reset"); }
			// Reset recomputes ball terrain, club, target and guides from the ball position, so it
			// follows SetPosition, and StartTurn depends on the club and flags Reset sets.
			Reset();

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot StartTurn"); }
			StartTurn();

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot Tutorial"); }
			if ( IsMyPlayer() == true )
			{
				// check prev=tutorial terrain type, ball=tutorial terrain type.
				gs.TERRAINTYPE prevType = CTerrain.Instance().GetTerrainType( m_sBallPrevPosition );
				gs.TERRAINTYPE ballType = GetBallTerrainType();
				// The unplayable tutorial starts only when both the previous and the current ball
				// positions are on tutorial terrain types.
				if ( CTerrain.Instance().IsTutorialTerrainType( prevType ) == true
					&& CTerrain.Instance().IsTutorialTerrainType( ballType ) == true )
				{
					// if cur position is ob, show ob tutorial
					Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_UNPLAYABLE, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_UNPLAYABLE);

				}
			}

			if (m_bActive) { Singleton<LogManager>.Instance.Log("CurPlayerSetNextShot End : " + m_ePlayerState); }

      if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() && IsMyPlayer())
      {
        // The rule's time counting starts with one less than the current shot count.
        Singleton<SpecialGameRule>.Instance.SetTimeCountState(true, GetShotCount()-1);
      }
    }
	}

  /// <summary>
  /// Like SetNextShot but without the OB/water replacement, shot-count change or StartTurn; the
  /// player is set to aim directly.
  /// </summary>
  public void SetPosForFreeRounding(bool useCheat = false)
  {
    if (IsHoleOut() == false)
    {
      Vector3 vStopPos = (m_bMyPlayer) ? CPhysics.Instance.m_CShotInfo.m_sShotStopPos : m_CLastShotInfo.m_sShotStopPos;
      gs.TERRAINTYPE eCurTerrainType = (m_bMyPlayer) ? CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType : m_CLastShotInfo.m_eShotStopTerrainType;

      // Pvp Match , Always replace with last stop pos.
      if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode())
      {
        vStopPos = m_CLastShotInfo.m_sShotStopPos;
        eCurTerrainType = m_CLastShotInfo.m_eShotStopTerrainType;
      }


      vStopPos = CPhysics.Instance.m_CShotInfo.m_sShotStopPos;


      SetPosition( vStopPos );
      CheckLongestShot();
      // The terrain is told the next shot number without the shot count itself being changed.
      CTerrain.Instance().SetNextShot( m_nResultShotCount + 1 );
      Reset();
      SetState(PLAYERSTATE.PS_AIM);
      m_ePlayerPacketState = PLAYERSTATE.PS_AIM;
    }
  }

  public void ReadyToLastShot()
  {
    // Copies this player's last stop into the shared physics info and recomputes its terrain type,
    // then has the local player take the next shot from there with useCheat set.
    CPhysics.Instance.m_CShotInfo.m_sShotStopPos = m_CLastShotInfo.m_sShotStopPos;
    CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType = CTerrain.Instance().GetTerrainType(m_CLastShotInfo.m_sShotStopPos);
    Debug.LogError("Fly Cheat : " + CPlayerManager.MyPlayerInstance().GetBallSourcePosition() + " -> " + m_CLastShotInfo.m_sShotStopPos);
    CPlayerManager.MyPlayerInstance().SetNextShot(true);
  }

	public void StartTurn()
	{
    if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() == true)
    {
      // Under long-putting or near-pin rules the flag is enabled and rendered at the start of
      // every turn.
      CTerrain.Instance().SetFlagEnable(true);
      CTerrain.Instance().SetFlagRenderEnable(true);   // to last shot location, it is enabled too            
    }

		SetState(PLAYERSTATE.PS_AIM);
		// The packet state is set alongside the state, so both report aim.
		m_ePlayerPacketState = PLAYERSTATE.PS_AIM;

		if (!Singleton<RoomManager>.Instance.IsMultiGame() && IsMyPlayer() == true)
		{
      // Single-game local turns save the game and then recheck mulligan availability.
      Singleton<SaveManager>.Instance.SaveGame(false);

			// Mulligun amount resetted after holeout. Check stored info
			if (Singleton<GameHistoryManager>.Instance.m_kUseItemRecord != null && Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse != null)
				Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.CheckAvailableMuligun();
		}

		if (Singleton<RoomManager>.Instance.IsFreeRounding() == true && Singleton<FreeRoundingMgr>.Instance.IsNewVer() == false)
		{
			UI_FreeRecord.Instance.AddInfo();		// Draw Shot Path	
		}

		// TUTORIAL Slope_Read Card Making
		if (Singleton<TutorialManager>.Instance.IsShotTutorial())
		{
			if ( m_eTutorialState == TUTORIALSTATE.TS_SHOTCARD_READ0
				|| m_eTutorialState == TUTORIALSTATE.TS_SHOTCARD_READ6
				|| m_eTutorialState == TUTORIALSTATE.TS_SHOTCARD_READ10
				)
			{
				// Moves from a READ0, READ6 or READ10 tutorial state to the next enum value before
				// starting that tutorial step.
				m_eTutorialState++;
				Singleton<TutorialManager>.Instance.StartTutorial();
			}
		}

		float dist = CUtilPlugin.Instance.GetDistXZ(m_sBallSourcePosition, m_pTerrain.GetHolePos());

    //StartAutoPutt
    if (!Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && !Singleton<RoomManager>.Instance.IsGambleMatchMode() && m_bMyPlayer && dist < 0.3f && Singleton<RoomManager>.Instance.IsFreeRounding() == false && Singleton<TutorialManager>.Instance.IsTutorialPlaying() == false && Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() == false)
    {
      StartAutoPutt();
    }

		// if near from hole play special voice
		if ( m_bActive == true && m_eVoiceState < VOICESTATE.VS_TURNVOICE && Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() == false)
		{
			// Setting VS_TURNVOICE stops the voice from repeating this turn; Reset returns it to
			// VS_INIT.
			m_eVoiceState = VOICESTATE.VS_TURNVOICE;

			// ground shot && dist < 50.0f
			bool bIsShureEnable = (m_eBallTerrainType == TERRAINTYPE.TT_FAIRWAY && dist < 50.0f);
			// StartAutoPutt sets m_bAutoPutt above, so an auto putt plays no voice.
			if ( m_bAutoPutt == false && bIsShureEnable == true )
			{
				// nFlag % 3 + 1 picks sound variant 1, 2 or 3.
				int nFlag = UnityEngine.Random.Range(0, 60);
				// Example: on par 4, shot count 2 gives -2 and an eagle line, 3 a birdie line, 4
				// the par line; other values play nothing.
				switch ( GetShotCount() - CTerrain.Instance().GetParNumber())
				{
					case -2: Singleton<EffectSoundManager>.Instance.PlayOneShot( "ES_ForEagle_" + ((1 + (nFlag % 3))), 1.0f); break;
					case -1: Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_ForBirdie_" + ((1 + (nFlag % 3))), 1.0f); break;
					case 0: Singleton<EffectSoundManager>.Instance.PlayOneShot( "ES_ForPar", 1.0f ); break;
				}
			}
		}
	}

	public void Reset()
	{
    if (Singleton<RoomManager>.Instance.IsFreeRounding() == true)
    {
      Singleton<ParabolaDrawingUtil>.Instance.ClearPos();
    }
    
    // Ball terrain and group are refreshed from the current ball position; club choice and putting
    // checks below read them.
    m_eBallTerrainType = m_pTerrain.GetTerrainType(GetBallPos());
		m_eBallTerrainGroup = m_pTerrain.GetTerrainGroupByTerrainType(m_eBallTerrainType);


    // NPC 말풍선 초기화
    if (m_bMyPlayer == true)
    {
      Singleton<NpcTalkManager>.Instance.SetCurrentNpcTalk(NpcTalkData.eTALK_TYPE.TALK_PLAYING); 
    }

		// Skill

		ResetSkill(false);

		// UI

		if (m_bActive)
		{
      // Item selections are cleared only for the active player.
      Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem = 0;
      Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItemNew = 0;
      Singleton<GameHistoryManager>.Instance.mTempCurItemInfo = 0;
      Singleton<GameHistoryManager>.Instance.mTempCurItemInfoNew = 0;
			SetBarGaugeSpeed();
			SetPuttingGuide();
			SetMuligun();
			SetShotGuildItem(true);
			SetPowerFixedItem();
			m_CGauge.SetGaugeFactorType();
			Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.CheckCurrentItemOnGaugeType(m_CGauge.GetGaugeFactorType());

			m_CGauge.InitLastPowerPercent();
		}

		// SHOT DISTANCE
		CLUBTYPE eClubType = ChooseProperClub(false);
		NetMessage.eEQ_CLUB_TYPE eClubGroup = CUtil.Instance.GetClubGroup(eClubType);
		float clubdist = GetClubDist(eClubType);


		// Distance from ball to hole drives the putting grid, putting detection and flag
		// visibility below.
		float dist = CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetHolePos(), m_sBallSourcePosition);
		if ( IsMyPlayer() == true )
		{
			// Within 50 units the local player gets a putting grid with both the current club and
			// the club expected on the hole.
			if ( dist < 50.0f)
			{
				CLUBTYPE eExpectClubTypeOnHole = ChooseProperClub(true);
				m_pSceneMainGame.SetPuttingGridUI(eClubType, eExpectClubTypeOnHole, m_sBallSourcePosition, m_pTerrain.GetHolePos() );
			}
		}

		// put first
		if (m_bActive)
			CPuttingLine.Instance.InitPuttingGuideLine();

		SetClub(eClubType);

		// re-arrange : ball pos, pin dir -> terrain info -> target pos
		Vector3 vFinalPin;
		if (m_bActive)
		{
			// The target is placed at the IP position for the club's full distance and the tee
			// number.
			vFinalPin = m_pTerrain.GetIPPos(m_sBallSourcePosition, clubdist, GetTeeNumber());
			SetTargetPosition(vFinalPin, true);

			// in putting case, hide ball and collider
			bool bIsPutting = (m_eBallTerrainType == TERRAINTYPE.TT_FAIRWAY && dist < 50.0f) ? true : false;
			// On fairway within 50 units the shot counts as putting and the flag collider is
			// disabled.
			CTerrain.Instance().SetFlagCollider(!bIsPutting);
			// The flag is hidden when the ball is within 5 units of the hole.
			CTerrain.Instance().SetFlagEnable(dist > 5.0f);
			CameraManager.Instance.ResetTouch();
		}

		// effect
		m_CBall.EnableTrailRenderer(false);
		m_CBall.EnableGlowRenderer(false);

		m_CBall.Refresh();

		// Ball simulations stop on the local player's reset and whenever it is not the local
		// player's turn.
		if (m_bMyPlayer || !CPlayerManager.IsMyTurn())
		{
			CSimBallGuide.Instance.StopSimulation();
			CSimBall.Instance.StopSimulation();
		}

		m_bStartTurnIKApply = false;
		
		if (m_bMyPlayer && !Singleton<TutorialManager>.Instance.IsTutorialPlaying())
      SetAutoSkill();

		// Cleared for every new shot; StartTurn may set it again through StartAutoPutt.
		m_bAutoPutt = false;

		// Runs after SetTargetPosition, so it adjusts the target just placed.
		if (m_bActive)
			SetTargetPinAtHole();

		m_eVoiceState = VOICESTATE.VS_INIT;
		m_bSwingSoundPlayed = false;
		m_bShotSoundPlayed = false;
		m_bShotReplaying = false;
		m_bShotTimeJump = false;

		m_eShotDirection = SHOTDIRECTION.SD_STOPCAMERAWEDGE2;

		m_nTripleSwingCount = 0;

		m_fStopCameraTime = 0.0f;

		if (m_bActive)
		{
			Singleton<CEffectManager>.Instance.Reset();
			// On this course a tee shot has a one-in-two chance of the tree effect.
			if (CTerrain.Instance().GetCourse() == COURSE.COURSE_SAWGRASSNINEHOLE && IsTShot())
			{
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_BANANAS_TREE);
				}
			}
		}

    if (m_bMyPlayer && IsPutting())
    {
      if ((Singleton<RoomManager>.Instance.IsFreeRounding() || Singleton<RoomManager>.Instance.IsSingleGame()) )
      {
        // In a tutorial tournament the guide line is hidden and the method returns before the
        // newcomer green guide.
        if (Singleton<RoomManager>.Instance.CurTournament != null && Singleton<QuestManager>.Instance.IsTutorialTournament(Singleton<RoomManager>.Instance.CurTournament.ID))
        {
          if (UI_TutorialGuideLine.Instance != null)
          {
            UI_TutorialGuideLine.Instance.mShowTipMsg = false;
            UI_TutorialGuideLine.Instance.mEndSimulating = false;
            UI_TutorialGuideLine.Instance.Hide();
          }
          return;
        }

        int nLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;

        // The newcomer green guide is shown once: m_bOnceOpenGreenGuide is set here and nothing
        // here clears it.
        if (Singleton<NewcomerManager>.Instance.GetNewComerGreenGuide().CheckLevel(nLevel) && CPlayerManager.CurPlayerInstance() != null
              && !m_bOnceOpenGreenGuide && !CPlayerManager.CurPlayerInstance().IsUsePuttingGuide())
        {
          CSimBall.Instance.StopSimulation();
          CSimBall.Instance.StartSimulation(true, false);
          CPuttingLine.Instance.SetPuttingGuideLine();
          CSimBall.Instance.EnableRender(false);
          CPuttingLine.Instance.SetDrawPuttingLine(false);

          m_bOnceOpenGreenGuide = true;

          if (UI_TutorialGuideLine.Instance != null)
          {
            UI_TutorialGuideLine.Instance.mShowTipMsg = false;
            UI_TutorialGuideLine.Instance.mEndSimulating = false;
            UI_TutorialGuideLine.Instance.Show();
          }
        }
      }
    }

	}

	public void ShowShotGuide(bool bOn)
	{
		// Only single games and free rounding show guides.
		if (!Singleton<RoomManager>.Instance.IsSingleGame() && !Singleton<RoomManager>.Instance.IsFreeRounding())
		{
			return;
		}

		if (IsMyPlayer() && GetState() == PLAYERSTATE.PS_AIM)
		{
			// Both guides stop first; only the simulated guide restarts, and only when on and not
			// putting.
			CSimBallGuide.Instance.StopSimulation();
			CBasicShotGuide.Instance.StopSimulation();

			if (bOn && !IsPutting())
			{
        CSimBallGuide.Instance.StartSimulation(true, false);
			}
		}
	}

	public void ShowBasicShot(bool bOn)
	{
		if (!Singleton<RoomManager>.Instance.IsSingleGame() && !Singleton<RoomManager>.Instance.IsFreeRounding())
		{
			return;
		}

		if (IsMyPlayer() && GetState() == PLAYERSTATE.PS_AIM)
		{
			// Stops the basic guide and restarts it only when on and not putting; unlike
			// ShowShotGuide, the simulated guide is untouched.
			CBasicShotGuide.Instance.StopSimulation();

			if (bOn && !IsPutting())
			{
				CBasicShotGuide.Instance.StartSimulation(true, false);
			}
		}
	}

	private void SetTargetPinAtHole()
	{
		Vector3 hole = m_pTerrain.GetHolePos();
		float dist = CUtilPlugin.Instance.GetDistXZ(m_sBallSourcePosition, hole);

		Vector3 curPinPos = Target.Instance.GetFullDistPosition();
		float fClubDist = GetClubDist();
		Vector3 shotDir = CUtilPlugin.Instance.GetVectorXZ(curPinPos - m_sBallSourcePosition).normalized;

		// If the hole is closer than the club's full distance, the pin is pulled back along the
		// current aim direction to the hole's distance, e.g. club 200, hole 150 puts the pin 150
		// units out.
		if (dist < fClubDist)
		{
			// set straight to hole
			Target.Instance.MovePinPosition(m_sBallSourcePosition + shotDir * dist, true, true);
		}
	}

	private void SetAutoSkill()
	{
		TERRAINGROUP eTerrainGroup = CTerrain.Instance().GetTerrainGroupByTerrainType(GetBallTerrainType());
		// No auto skill is chosen on a special terrain group.
		if (eTerrainGroup == TERRAINGROUP.TG_SPECIAL)
		{
			return;
		}

		// check auto skill setting
		for (int i = 0; i < 2; i++)
		{
			// Only the first two entries of AUTOSKILL_ORDER are checked; the first one that
			// qualifies is set and the loop ends.
			gs.SKILL eSkill = gs.CConst.AUTOSKILL_ORDER[i];
			CSkill cSkill = CSkillInfo.Instance.GetSkill(eSkill);

			int nSkillLevel = GetPlayerSkillLevel(eSkill);

			if (cSkill.m_bPassive == true
				&& IsSkillAblePlayer(eSkill, 1) == true
				&& IsSkillAbleTerrain(eSkill, GetBallTerrainType()) == true
				)
			{
				// Passive skills qualify at any distance; others must pass the distance check at
				// the player's skill level.
				if (cSkill.m_eSkillType == SKILLTYPE.SKILLTYPE_PASSIVE || IsSkillAbleDistance(eSkill, nSkillLevel))
				{
					bool bNoSkill = false;
          // A no-skill event with event type 0 blocks every skill; a positive event type blocks
          // only skills listed in m_lstEventTarget.
          if (Singleton<RoomManager>.Instance.CurTournament != null && Singleton<RoomManager>.Instance.CurTournament.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_NOSKILL)
					{
						if (Singleton<RoomManager>.Instance.CurTournament.m_iEventType == 0)
						{
							bNoSkill = true;
						}
						else if (Singleton<RoomManager>.Instance.CurTournament.m_iEventType > 0)
						{
              foreach (int skill in Singleton<RoomManager>.Instance.CurTournament.m_lstEventTarget)
              {
                if (skill == cSkill.m_nSkillIndex)
                {
                    bNoSkill = true;
                }
              }

						}
					}

					if(Singleton<RoomManager>.Instance.RoomInfo.mode == (int)NetMessage.eGAME_MODE_.GAME_MODE_SPECIAL_GRANDCHAMPIONSHIP)
					{
						GrandChampionShipCourseInfo courseInfo = Singleton<GrandChampionShipManager>.Instance.GetCourseInfo(Singleton<GrandChampionShipManager>.Instance.SelectChampionShipMatch.MatchIndex, Singleton<RoomManager>.Instance.CurTournament.ID);
						if(courseInfo.NoSkill)
						{
							bNoSkill = true;
						}
					}

					// A blocked skill lets the loop try the next entry.
					if (!bNoSkill)
					{
						// When the room disables skills, the loop ends without setting any skill.
						if (null != Singleton<RealRoomManager>.Instance.CurGameType // 대회 게임 타입 정보가 존재함. 
							&& Singleton<RealRoomManager>.Instance.RoomInfo.skillUse == false // 비활성화 체크
						)
						{
							Singleton<LogManager>.Instance.LogUnity("no Skill Activated : ");
							break;
						}
						// copy auto skill to server skill list
						SetSkill(cSkill.m_eSkill, -1);
					
						Singleton<LogManager>.Instance.LogUnity("Auto Skill Activated : " + eSkill);
						break;
					}
				}
			}
		}
	}

	public void StartPutt()
	{
		// set power gauge
		float fPutPower = CSimBall.Instance.GetDestDist() * 100 / GetClubDist();
		m_CGauge.SetPowerPercent(fPutPower);

		// impact time
		m_fSwingTime = m_CGauge.GetBarGaugeImpactTime();

		// catch impact zone
		m_CGauge.CatchImpactZone(m_fSwingTime);

    // With MultiShotShild, the local player in multiplayer sends a pre-shot network check and
    // moves to REPLAYSWING without running physics here.
    if (Singleton<RoomManager>.Instance.MultiShotShild)
    {
      if (IsMyPlayer() && Singleton<RoomManager>.Instance.IsMultiGame() == true)
      {
        // do not execute physics
        Singleton<CNetwork>.Instance.GAME_REQ_BEFORE_SHOT_NETWORK_CHECK();
        SetState(PLAYERSTATE.PS_REPLAYSWING);
      }
      else
      {
        RunPhysics(0.0f);
        SetState(PLAYERSTATE.PS_SHOT);
      }
    }
    else
    {
      RunPhysics(0.0f);
      SetState(PLAYERSTATE.PS_SHOT);
    }
	}

	public void StartAutoPutt()
	{
		m_bAutoPutt = true;

		float fClubDist = GetClubDist();
		Vector3 vBallPos = GetBallSourcePosition();
		Vector3 vHolePos = CTerrain.Instance().GetHolePos();
		float fHoleDist = CUtilPlugin.Instance.GetDistXZ(vBallPos, vHolePos);
		Vector3 vGroundNormalDir = CTerrain.Instance().GetTerrainNormalFromBall(vBallPos).normalized;

		// determine power
		float fSlopeLR = CGauge.Instance.GetSlopeLR();
		float fSlopeFB = CGauge.Instance.GetSlopeFB();

		// Power aims 0.1 past the hole, scaled by front-back slope: hole at 2.0 and slope 0.5
		// gives 2.1 × 1.04 = 2.184, i.e. 21.84 percent with a 10-unit club.
		float dist = (fHoleDist + 0.1f) * (1.0f + fSlopeFB * 0.08f);
		float setPowerPercent = dist * 100 / fClubDist;

		// determine direction
		float fAngle = Mathf.Atan(CConst.HOLE_RADIUS / fHoleDist) * CConst.R2D;
		float li = fSlopeLR * fAngle * -0.1f;

		// rotate target
		Target.Instance.RotateTarget(li);

		// disable something to dump
		m_pSceneMainGame.EnablePuttingGrid(false);
		CPuttingLine.Instance.Enable(false);
		// Putting grid, line and power gauge are disabled and the ball made transparent, so the
		// auto putt needs no player input.
		m_CGauge.EnablePowerGauge(false);

		// make ball transparent
		SetTransparency(1.0f);

		// set power gauge
		m_CGauge.SetPowerPercent(setPowerPercent);

		// impact time
		m_fSwingTime = m_CGauge.GetBarGaugeImpactTime();

		// catch impact zone
		m_CGauge.CatchImpactZone(m_fSwingTime);

		RunPhysics(0.0f);
		SetState(PLAYERSTATE.PS_SHOT);
	}

	//---------------------------------------------------------------------------------------
	// Unplayable Pos
	//----------------------------------------------------------------------------------------
	Vector3 GetUnplayablePosition(Vector3 curpos, Vector3 prevpos)
	{
		// Searches rings around the hole every 5 units, from the current distance outward to the
		// previous position's distance, for a playable drop spot.
		Vector3 holePos = m_pTerrain.GetHolePos();
		float curpos2hole = CUtilPlugin.Instance.GetDistXZ(holePos, curpos);

		Vector3 curVec = (curpos - holePos).normalized;

		Vector3[] rotatingVec = new Vector3[5];
		float[] degree = new float[5] { 0.0f, -22.5f, 22.5f, -45.0f, 45.0f };
		for (int i = 0; i < 5; i++)
		{
			float fsin = Mathf.Sin(degree[i] * CConst.D2R);
			float fcos = Mathf.Cos(degree[i] * CConst.D2R);
			// Rotates the hole-to-ball direction in the XZ plane by 0, ±22.5 and ±45 degrees,
			// nearest first.
			rotatingVec[i] = (new Vector3(curVec.x * fcos - curVec.z * fsin, 0.0f, curVec.z * fcos + curVec.x * fsin)).normalized;
		}

		float prevpos2hole = CUtilPlugin.Instance.GetDistXZ(holePos, prevpos);

		// Example: current 100 and previous 117 test radii 105, 110 and 115; with previous no
		// farther than current plus 5, no ring is tested.
		for (float j = curpos2hole + 5.0f; j < prevpos2hole; j += 5.0f)
		{
			float dist = j - curpos2hole;
			for (int i = 0; i < 5; i++)
			{
				Vector3 curpos2 = curpos + rotatingVec[i] * dist;
				// Each candidate is projected onto the circle of radius j around the hole.
				Vector3 nextpos = holePos + (curpos2 - holePos).normalized * j;
				float height = 0.0f;
				Vector3 normal = Vector3.zero;
				gs.TERRAINTYPE terType = gs.TERRAINTYPE.TT_UNKNOWN;
				gs.TERRAINGROUP terGroup = gs.TERRAINGROUP.TG_UNKNOWN;
				CTerrain.Instance().GetTerrainInfo(nextpos, out height, out normal, out terType, out terGroup);

				if (terType == gs.TERRAINTYPE.TT_SEMIROUGH_OB || terType == default(gs.TERRAINTYPE)
					|| terType == gs.TERRAINTYPE.TT_FAIRWAY)
				{
					Singleton<LogManager>.Instance.LogUnity("unplayable : " + curpos2hole + ", " + prevpos2hole + ", " + j + ", " + i + ", " + rotatingVec[i]);
					// Height is raised by the ball radius divided by the normal's Y, so the ball
					// clears sloped ground.
					nextpos.y = height + gs.CConst.BALL_RADIUS / normal.y;
					return nextpos;
				}
			}
		}

		// When no ring yields an accepted terrain type, the previous position is returned.
		return prevpos;
	}
}
