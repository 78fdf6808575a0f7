/*
 * Drives one golfer during a hole. ApplyIK eases a set of joint and skirt offsets toward their
 * targets and applies them on top of the current bone pose. ShotButtonAction moves the local
 * player from aim to power to accuracy to shot, and DoMyShot can fire the shot later from a
 * previous swing state. The two InitHole overloads reset position, counters and state for a new
 * hole, and the scoring methods gather strokes and game points per turn, per hole and per course.
 * SetAIShotCount replays shots for other players from server-supplied counts.
 */
using NetMessage;
using System;
using UnityEngine;

public partial class CPlayer : CPlayerBase {
	/// <summary>
	/// Returns without touching any state until resources are loaded. The first pass copies each
	/// target straight into its current value, so nothing eases in from values left by an earlier
	/// turn. Later passes move each value toward its target with CUtil.SpringDamp over runtime.
	/// Transform.Rotate and Translate are relative, so every call adds these offsets to whatever
	/// orientation and position the bones already have.
	/// </summary>
	private void ApplyIK(float runtime, bool applytranslate) {
		if(!m_bResourceLoaded)
			return;

		// Shared smoothing parameter passed to every SpringDamp call below.
		const float s = 0.3f;
		if(!m_bStartTurnIKApply) {
			m_bStartTurnIKApply = true;
			m_fLAnkleYRot = m_fTarLAnkleYRot;
			m_fLAnkleRot = m_fTarLAnkleRot;
			m_fRAnkleYRot = m_fTarRAnkleYRot;
			m_fRAnkleRot = m_fTarRAnkleRot;
			m_fLKneeRot = m_fTarLKneeRot;
			m_fRKneeRot = m_fTarRKneeRot;
			m_fLHipRot = m_fTarLHipRot;
			m_fRHipRot = m_fTarRHipRot;
			m_fLShoulderRot = m_fTarLShoulderRot;
			m_fRShoulderRot = m_fTarRShoulderRot;
			m_fWeistRot = m_fTarWeistRot;
			m_fLFrontSkirtRot = m_fTarLFrontSkirtRot;
			m_fRFrontSkirtRot = m_fTarRFrontSkirtRot;
			m_fLFrontSkirtTrans = m_fTarLFrontSkirtTrans;
			m_fRFrontSkirtTrans = m_fTarRFrontSkirtTrans;
			m_fLSideSkirtRot = m_fTarLSideSkirtRot;
			m_fRSideSkirtRot = m_fTarRSideSkirtRot;
		}
		else {
			// All seventeen channels use the same parameters, so they converge at the same rate.
			m_fLAnkleYRot = CUtil.Instance.SpringDamp(m_fLAnkleYRot, m_fTarLAnkleYRot, s, runtime);
			m_fLAnkleRot = CUtil.Instance.SpringDamp(m_fLAnkleRot, m_fTarLAnkleRot, s, runtime);
			m_fRAnkleYRot = CUtil.Instance.SpringDamp(m_fRAnkleYRot, m_fTarRAnkleYRot, s, runtime);
			m_fRAnkleRot = CUtil.Instance.SpringDamp(m_fRAnkleRot, m_fTarRAnkleRot, s, runtime);
			m_fLKneeRot = CUtil.Instance.SpringDamp(m_fLKneeRot, m_fTarLKneeRot, s, runtime);
			m_fRKneeRot = CUtil.Instance.SpringDamp(m_fRKneeRot, m_fTarRKneeRot, s, runtime);
			m_fLHipRot = CUtil.Instance.SpringDamp(m_fLHipRot, m_fTarLHipRot, s, runtime);
			m_fRHipRot = CUtil.Instance.SpringDamp(m_fRHipRot, m_fTarRHipRot, s, runtime);
			m_fLShoulderRot = CUtil.Instance.SpringDamp(m_fLShoulderRot, m_fTarLShoulderRot, s, runtime);
			m_fRShoulderRot = CUtil.Instance.SpringDamp(m_fRShoulderRot, m_fTarRShoulderRot, s, runtime);
			m_fWeistRot = CUtil.Instance.SpringDamp(m_fWeistRot, m_fTarWeistRot, s, runtime);
			m_fLFrontSkirtRot = CUtil.Instance.SpringDamp(m_fLFrontSkirtRot, m_fTarLFrontSkirtRot, s, runtime);
			m_fRFrontSkirtRot = CUtil.Instance.SpringDamp(m_fRFrontSkirtRot, m_fTarRFrontSkirtRot, s, runtime);
			m_fLFrontSkirtTrans = CUtil.Instance.SpringDamp(m_fLFrontSkirtTrans, m_fTarLFrontSkirtTrans, s, runtime);
			m_fRFrontSkirtTrans = CUtil.Instance.SpringDamp(m_fRFrontSkirtTrans, m_fTarRFrontSkirtTrans, s, runtime);
			m_fLSideSkirtRot = CUtil.Instance.SpringDamp(m_fLSideSkirtRot, m_fTarLSideSkirtRot, s, runtime);
			m_fRSideSkirtRot = CUtil.Instance.SpringDamp(m_fRSideSkirtRot, m_fTarRSideSkirtRot, s, runtime);
		}

		m_sLeftAnkle.Rotate(new Vector3(0, m_fLAnkleYRot, m_fLAnkleRot), Space.World);
		m_sRightAnkle.Rotate(new Vector3(0, m_fRAnkleYRot, m_fRAnkleRot), Space.World);
		m_sLeftKnee.Rotate(new Vector3(0, 0, m_fLKneeRot), Space.World);
		m_sRightKnee.Rotate(new Vector3(0, 0, m_fRKneeRot), Space.World);
		m_sLeftHip.Rotate(new Vector3(0, 0, m_fLHipRot), Space.World);
		m_sRightHip.Rotate(new Vector3(0, 0, m_fRHipRot), Space.World);
		// Gives a horizontal axis at right angles to the player's facing by mapping forward (x, z)
		// to (-z, x) in the XZ plane. For example, forward (0,0,1) gives (-1,0,0). Both shoulders
		// rotate around this axis.
		Vector3 norm = new Vector3(-m_sPlayerObject.transform.forward.z, 0, m_sPlayerObject.transform.forward.x).normalized;
		// The shoulder angle is scaled by gs.CConst.D2R before it is passed to this RotateAround
		// overload.
		m_sLeftShoulder.RotateAround(norm, m_fLShoulderRot * gs.CConst.D2R);
		m_sRightShoulder.RotateAround(norm, m_fRShoulderRot * gs.CConst.D2R);
		m_sWeist.Rotate(new Vector3(0f, 0f, m_fWeistRot), Space.World);
		// Skirt transforms are optional and are tested with Unity's object-to-bool check. The left
		// front skirt translates by -trans and the right by +trans, and the right rotation is
		// negated, so the two sides move with opposite signs.
		if(m_sLeftFrontSkirt)	{
			if(applytranslate)
				m_sLeftFrontSkirt.Translate(new Vector3(0f, -m_fLFrontSkirtTrans, 0f), Space.World);
			m_sLeftFrontSkirt.Rotate(new Vector3(0f, 0f, m_fLFrontSkirtRot), Space.World);
		}
		if(m_sRightFrontSkirt) {
			if(applytranslate)
				m_sRightFrontSkirt.Translate(new Vector3(0f, m_fRFrontSkirtTrans, 0f), Space.World);
			m_sRightFrontSkirt.Rotate(new Vector3(0f, 0f, -m_fRFrontSkirtRot), Space.World);
		}
		if(m_sLeftSideSkirt)
			m_sLeftSideSkirt.Rotate(new Vector3(0f, m_fLSideSkirtRot, 0f), Space.World);
		if(m_sRightSideSkirt)
			m_sRightSideSkirt.Rotate(new Vector3(0f, m_fRSideSkirtRot, 0f), Space.World);
	}

	/// <summary>
	/// Acts only on a press, not a release, and only for the local, loaded player while the camera
	/// is fixed and special input is unlocked. Each press moves the state machine forward by at
	/// most one step.
	/// </summary>
	public void ShotButtonAction(bool bPressed) { 
		if(CPlayerManager.MyPlayerInstance().m_bLockSpecialGameInput)
			return;

		if(!m_bMyPlayer || !m_bResourceLoaded)
			return;

		bool bFixedCam = CameraManager.Instance.IsFixedCam();
		if(!bFixedCam || !bPressed)
			return;

		// Outside intro mode, open skill popups and item slots close first so they don't stay up
		// during the swing.
		if(!Singleton<IntroTutorialMgr>.Instance.IsIntroMode()) {
			if(UI_SkillButton.msOpenBtn != null)
				UI_SkillButton.msOpenBtn.ClosePopup();

			if(UI_InGameUseItemController.m_Instance != null)
				UI_InGameUseItemController.m_Instance.CloseAllSlot();
		}

		switch(m_ePlayerState) {
		// The first press starts the power gauge. The keepalive is sent on every AIM press,
		// whatever the gauge drawing type.
		case gs.PLAYERSTATE.PS_AIM:
			if(Singleton<TutorialManager>.Instance.IsTutorialPlaying()) {
				if(m_eTutorialState == gs.TUTORIALSTATE.TS_DRIVERINIT || m_eTutorialState == gs.TUTORIALSTATE.TS_DRIVERSTARTACCURACY || m_eTutorialState == gs.TUTORIALSTATE.TS_WEDGEINIT) {
				    m_bTutorialPauseState = false;
					// Moves the tutorial to the next step by adding 1 to the enum, so this depends
					// on the TUTORIALSTATE members being declared in step order.
					m_eTutorialState = m_eTutorialState + 1;
				}
			}
			
 			// When a drawing type is set on the gauge, the screen is captured and the flag, the
 			// animation and the network timeout are handled before the state changes.
 			if(CEngine.Instance.m_nDrawingTypeOnGauge > 0) {
				CEngine.Instance.StartScreenCapture();
 				CTerrain.Instance().SetFlagEnable(false);
				PauseCurAnimation();
				Singleton<CNetwork>.Instance.ResetTimeout();
			}

			SetState(gs.PLAYERSTATE.PS_POWER);
			Singleton<CNetwork>.Instance.GAME_REQ_KEEPALIVE();
			break;
		case gs.PLAYERSTATE.PS_POWER:
		 	// Presses are ignored while the power is fixed, and also while the gauge still reads 0
		 	// percent.
		 	if(m_bUsePowerFixed) return;

			if(CGauge.Instance.GetPowerPercent() > 0) {
				if(Singleton<TutorialManager>.Instance.IsTutorialPlaying()) {
					if(m_eTutorialState == gs.TUTORIALSTATE.TS_DRIVERSTARTPOWER || m_eTutorialState == gs.TUTORIALSTATE.TS_DRIVERSTOPACCURACY || m_eTutorialState == gs.TUTORIALSTATE.TS_WEDGESTARTPOWER) {
					    m_bTutorialPauseState = false;
					    m_eTutorialState = m_eTutorialState + 1;
					}
				}

				// A putt has no accuracy phase, so this one press both sets the power and fires
				// the shot. Other clubs go on to PS_ACCURACY and wait for a second press.
				if(IsPutting()) {
					if(Singleton<TutorialManager>.Instance.IsShotTutorial()) {
						UI_Tutorial_ClickShot kTutorial = Singleton<TutorialManager>.Instance.GetShotTutorial() ;
						if(kTutorial != null) {
							// In a shot tutorial the scripted auto shot replaces the normal shot,
							// and the early return also skips the guide-line reset.
							StartAutoShot(kTutorial.mTargetPos.x, kTutorial.mTargetPos.y, (float)kTutorial.mPower, kTutorial.mClubtype) ;
							return ;
						}
					}

					// The swing time is stored here; ACCURACY later compares it with the gauge's
					// running impact time. The return value of CatchImpactZone is not used on this
					// path.
					m_fSwingTime = m_CGauge.GetBarGaugeImpactTime();
					m_CGauge.CatchImpactZone(m_fSwingTime);

					// With MultiShotShild set in a multiplayer game, the local player sends a
					// pre-shot network check and waits in PS_REPLAYSWING. Otherwise the shot state
					// and physics start at once.
					if(Singleton<RoomManager>.Instance.MultiShotShild) {
						if(IsMyPlayer() && Singleton<RoomManager>.Instance.IsMultiGame()) {
							Singleton<CNetwork>.Instance.GAME_REQ_BEFORE_SHOT_NETWORK_CHECK();
							SetState(gs.PLAYERSTATE.PS_REPLAYSWING);
						}
						else {
							SetState(gs.PLAYERSTATE.PS_SHOT);
							RunPhysics(0f);
						}
					}
					else {
						SetState(gs.PLAYERSTATE.PS_SHOT);
						RunPhysics(0f);
					}

					// The putting line is hidden after the shot, whichever branch above ran.
					CPuttingLine.Instance.Enable(false);
				} 
				else {
					SetState(gs.PLAYERSTATE.PS_ACCURACY);
				}

				if(UI_TutorialGuideLine.Instance != null)
					UI_TutorialGuideLine.Instance.Reset();
			}
			break;
		case gs.PLAYERSTATE.PS_ACCURACY:
			if(Singleton<TutorialManager>.Instance.IsTutorialPlaying()) {
				if(m_eTutorialState == gs.TUTORIALSTATE.TS_DRIVERSTOPPOWER || m_eTutorialState == gs.TUTORIALSTATE.TS_DRIVERSTARTSHOT) {
				    m_bTutorialPauseState = false;
				    m_eTutorialState = m_eTutorialState + 1;
				}
			}

			// Fires when CatchImpactZone accepts the stored swing time, using the same tutorial
			// and network-check routing as a putt.
			if(!m_bMyPlayer || m_CGauge.CatchImpactZone(m_fSwingTime)) {
				if(Singleton<TutorialManager>.Instance.IsShotTutorial()) {
					UI_Tutorial_ClickShot kTutorial = Singleton<TutorialManager>.Instance.GetShotTutorial() ;
					if(kTutorial != null) {
						StartAutoShot(kTutorial.mTargetPos.x, kTutorial.mTargetPos.y, (float)kTutorial.mPower, kTutorial.mClubtype) ;
						return ;
					}
				}
				
				if(Singleton<RoomManager>.Instance.MultiShotShild) {
					if(IsMyPlayer() && Singleton<RoomManager>.Instance.IsMultiGame()) {
						Singleton<CNetwork>.Instance.GAME_REQ_BEFORE_SHOT_NETWORK_CHECK();
						SetState(gs.PLAYERSTATE.PS_REPLAYSWING);
					}
					else {
						SetState(gs.PLAYERSTATE.PS_SHOT);
						RunPhysics(0f);
					}
				}
				else {
					SetState(gs.PLAYERSTATE.PS_SHOT);
					RunPhysics(0f);
				}
			}
			else if(m_fSwingTime - CGauge.Instance.GetBarGaugeImpactTime() > gs.CConst.ANIMATION_RESWINGABLE_TIME) {
				// Sets PS_AIM before PS_POWER so the AIM transition runs before the power gauge
				// starts again.
				SetState(gs.PLAYERSTATE.PS_AIM);
				SetState(gs.PLAYERSTATE.PS_POWER);
			}
			break;
		}
	}

	/// <summary>
	/// Fires the stored shot only for the local player in the main game scene, after the hole has
	/// started, while the packet state is AIM or TEEOFF. The previous state must also be a swing
	/// state; PS_REPLAYSWING is the one ShotButtonAction enters after the network check.
	/// </summary>
	public void DoMyShot() {
		if(!IsMyPlayer())
			return;

		if(!CSceneMgr.Instance.IsSceneMainGame())
			return;

		if(m_ePlayerPacketState != gs.PLAYERSTATE.PS_AIM && m_ePlayerPacketState != gs.PLAYERSTATE.PS_TEEOFF)
			return;

		if(!CEngine.Instance.IsHoleStart())
			return;

		if(m_ePrevPlayerState == gs.PLAYERSTATE.PS_POWER || m_ePrevPlayerState == gs.PLAYERSTATE.PS_ACCURACY || m_ePrevPlayerState == gs.PLAYERSTATE.PS_REPLAYSWING) {
            // mShotStartServer is cleared before the state changes to PS_SHOT.
            mShotStartServer = false;
			SetState(gs.PLAYERSTATE.PS_SHOT);
			RunPhysics(0f);
		}
	}	

	/// <summary>
	/// Observers keep their totals; everyone else starts the course at zero score and zero points.
	/// </summary>
	public void InitCourse() {
		if(!Singleton<RoomManager>.Instance.IsMyPlayerObserver()) {
			SetTotalScore(0, 0);
			SetGamePoint(0f, 0f);
		}
	}

	/// <summary>
	/// Under the basic rule, a zero position is treated as missing: it is replaced with the tee
	/// position and logged. Long-putting and near-pin rules then overwrite both positions with the
	/// round position.
	/// </summary>
	public void InitHole(Vector3 kCurPos, Vector3 kPrevPos, int iShotCount, bool aFirstInit = false) {
		Singleton<LogManager>.Instance.Log("GameFlow-InitHole : " + m_sPlayerName + ", " + m_nUniqueId + ", " + kCurPos + ", " + kPrevPos + ", " + iShotCount + ", " + (iShotCount - 1));

		if(Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.BASIC_RULE) {
			if(kCurPos == Vector3.zero) {
				kCurPos = CTerrain.Instance().GetTShotPos(GetTeeNumber());
				Singleton<LogManager>.Instance.LogUnityError("CurPos Zero Exception, new position : " + kCurPos);
			}
			
			if(kPrevPos == Vector3.zero) {
				kPrevPos = CTerrain.Instance().GetTShotPos(GetTeeNumber());
				Singleton<LogManager>.Instance.LogUnityError("SrcPos Zero Exception, new position : " + kPrevPos);
			}
		}

		// The completed-shot count is one less than the shot count and never below zero. For
		// example, iShotCount 1 gives 0, and 0 also gives 0.
		m_nResultShotCount = Mathf.Max(0, iShotCount - 1);
		SetShotCount(iShotCount);
		if(Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule()) {
			if(IsMyPlayer())
				Singleton<SpecialGameRule>.Instance.ResetTimeCountData(m_nResultShotCount);

			kCurPos = Singleton<SpecialGameRule>.Instance.GetRoundPosition(Singleton<RoomManager>.Instance.HoleLoadInfo.courseIndex, Singleton<RoomManager>.Instance.HoleLoadInfo.startHoleIndex, 
			                                                               Singleton<RoomManager>.Instance.HoleLoadInfo.envHolecupIndex, m_nResultShotCount, Singleton<RoomManager>.Instance.IsMultiGame());
			// In special rules, each round starts and "came from" the same spot.
			kPrevPos = kCurPos;
			
			DoMovePlayerPos(kCurPos);
			if(IsMyPlayer())
				PlayIntro();

			Singleton<SpecialGameRule>.Instance.InitSpecialGameRuleData(m_sPlayerName, Singleton<RoomManager>.Instance.GetPlayerByLoginId(m_sPlayerName).m_strNatinalCode);
		}
		
		ResetAIShotData();

		EndPVPResult();

		SetPosition(kCurPos);

		m_sBallPrevPosition = kPrevPos;

		ResetLongestShot();

		// Only the player whose turn it is shows a ball.
		m_CBall.SetActive((CPlayerManager.CurPlayerInstance() == this));

		if(Singleton<RoomManager>.Instance.CurGameType == null && Singleton<RealRoomManager>.Instance.CurGameType == null)
			Singleton<LogManager>.Instance.LogCrash("InitHole CurGameType Null, Tournament : " + (Singleton<RoomManager>.Instance.CurTournament == null ? "Null" : Singleton<RoomManager>.Instance.CurTournament.ID.ToString()));

		RefreshEquippedUseItem();

		Reset();

		// Local state goes to PS_INIT while the packet state goes to PS_STANDBY, so DoMyShot stays
		// blocked until the packet state becomes AIM or TEEOFF.
		SetState(gs.PLAYERSTATE.PS_INIT);
		m_ePlayerPacketState = gs.PLAYERSTATE.PS_STANDBY;
		// During a tutorial the player starts paused, and the tutorial always restarts at its
		// first driver step.
		m_bTutorialPauseState = (Singleton<TutorialManager>.Instance.IsTutorialPlaying() ? true : false);

		m_eTutorialState = gs.TUTORIALSTATE.TS_DRIVERINIT;

		m_bUsePerfectShotEffect = Singleton<OptionManager>.Instance.m_kCurOption.m_bPerfectShotEffect;
		m_bUsePerfectShotText = Singleton<OptionManager>.Instance.m_kCurOption.m_bPerfectShotText;
			
		if(IsMyPlayer())
			m_bSpecialGameLastRoundTimeOver = false;
	}

	/// <summary>
	/// Caches object references before anything else, because the tee path below reads m_pTerrain,
	/// which InitObjectInstances sets. The start position is passed as both the current and
	/// previous position with a shot count of 1, so m_nResultShotCount starts at 0.
	/// </summary>
	public void InitHole() {
		Singleton<LogManager>.Instance.LogUnity("Player InitHole : " + m_sPlayerName + ", " + m_nUniqueId);

		InitObjectInstances();
		LoadPlayerShadow();

		m_nResultShotCount = 0;

		Vector3 kHoleStartPos = Vector3.zero;
		if(Singleton<RoomManager>.Instance.IsFreeRounding() && Singleton<FreeRoundingMgr>.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE) {
			// Newer free-rounding putting mode reads a stored putting position. The older path
			// computes one from the selected distance and stores it back into the manager.
			if(Singleton<FreeRoundingMgr>.Instance.IsNewVer())	{
				kHoleStartPos = Singleton<FreeRoundingMgr>.Instance.GetPuttingPos();
			}
			else
			{
				int playerDist = Singleton<FreeRoundingMgr>.Instance.mPuttDist[Singleton<FreeRoundingMgr>.Instance.mMapSetPuttPosNum];
				kHoleStartPos = CPhysics.Instance.GetPuttingModeStartPos(playerDist);

				Singleton<FreeRoundingMgr>.Instance.SetPuttingPos(kHoleStartPos);
			}
		}
		else {
			kHoleStartPos = m_pTerrain.GetTShotPos(GetTeeNumber());
		}		
		
		InitHole(kHoleStartPos, kHoleStartPos, 1, true);

		// Only single-player games send this loading notice from here.
		if(!Singleton<RoomManager>.Instance.IsMultiGame()) {
			GAME_NOT_GAME_LOADING();
		}
	}

	/// <summary>
	/// Caches singleton and scene references that the rest of the class reads through fields; it
	/// must run before any method that uses m_pTerrain, m_CGauge or m_pSceneMainGame.
	/// </summary>
	public void InitObjectInstances() {
		m_pEngine = FindObjectOfType(typeof(CEngine)) as CEngine;

		m_CSimBall = CSimBall.Instance;
		m_CSimBallGuide = CSimBallGuide.Instance;
		m_CSimBallGuideItem = CSimBallGuideItem.Instance;
		m_CMuligunLine = CMuligunLine.Instance;
		m_CGauge = CGauge.Instance;

		m_pTerrain = CTerrain.Instance();
		m_pRenderer = GetComponentsInChildren<Renderer>();

		m_pSceneMainGame = CSceneMgr.Instance.CurrentScene as SceneMainGame;
		m_pUIGameMain = SceneMainGame.GetInGameMainUI();
	}

	/// <summary>
	/// Does nothing unless the loaded flag actually changes. The player object is destroyed before
	/// UnloadUnusedAssets so its assets are no longer referenced, and then it is regenerated in the
	/// new mode and relinked.
	/// </summary>
	public void LoadOrUnloadResource(bool loadresource) {
		if(m_bResourceLoaded != loadresource) {
			m_bResourceLoaded = loadresource;
			
			UnityEngine.Object.DestroyImmediate(m_sPlayerObject);
			m_sPlayerObject = null;

			System.GC.Collect();
			Resources.UnloadUnusedAssets();

			CPlayerManager.GenerateInGamePlayer(this, m_pNetPlayer, m_bResourceLoaded);
			SetObjectLink();

			// The plain shadow is moved back under the new player object's parent, because the old
			// parent was destroyed along with the old object.
			if(loadresource && m_CPlayerShadowPlain)
				m_CPlayerShadowPlain.transform.parent = m_sPlayerObject.transform.parent;
		}
	}

	/// <summary>
	/// Under long-putting and near-pin rules the hole record replaces m_nTotalScore instead of
	/// adding to it. If there is no hall result, or the rule is another special rule, the
	/// stroke-based score is used.
	/// </summary>
	public void SetHoleScore() {
		if(Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.BASIC_RULE) {
 			SinglePlayScoreResult();
		}
		else {
			SpecialGameRuleHoleScores kHallResult = Singleton<SpecialGameRule>.Instance.GetHallResult(m_sPlayerName);
			if(kHallResult != null) {
				// Blank hole scores are checked first for players other than the local one.
				if(!IsMyPlayer())
					kHallResult.CheckBlankNpcScore(this, CTerrain.Instance().GetHoleNumber());
				
				if(Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING) {
					m_nTotalScore = kHallResult.GetHoleResultTimeRecord(CTerrain.Instance().GetHoleNumber());
				}
				else if(Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN) {
					m_nTotalScore = kHallResult.GetHoleResultRemainDistRecord(CTerrain.Instance().GetHoleNumber());
				}
				else {
					SinglePlayScoreResult();
				}
			}
			else {
				SinglePlayScoreResult();
			}
		}
	}

	/// <summary>
	/// Adds strokes over par to the running score. For example, 5 shots on a par 4 adds +1, and 3
	/// adds -1.
	/// </summary>
	public void SinglePlayScoreResult() {
		m_nTotalScore += m_nShotCount - CTerrain.Instance().GetParNumber();
		m_nTotalShotCount += m_nShotCount;
	}

	/// <summary>
	/// In PvP or gamble matches the score counts hole results: 1 adds one, 2 takes one away, and
	/// any other value leaves it as it is. Shot counts are added in every mode.
	/// </summary>
	public void SetHoleScore(int holescore, int holeshotcount, byte holeResult) {
		if(Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode()) {
			if(holeResult == 1)
				++m_nTotalScore;
			else if(holeResult == 2)
				--m_nTotalScore;
		}
		else {
			m_nTotalScore += holescore;
		}

		m_nTotalShotCount += holeshotcount;
	}

	public void SetTotalScore(int totalscore, int totalshotcount) {
		m_nTotalScore = totalscore;
		m_nTotalShotCount = totalshotcount;
	}

	/// <summary>
	/// Also clears the per-turn point list, so no pending turn points carry into the new total.
	/// </summary>
	public void SetGamePoint(float gamepoint, float gamepointthishole = 0f) {
		m_fGamePoint = gamepoint;
		m_fGamePointThisHole = gamepointthishole;
		m_sGamePointThisTurn.Clear();
	}

	public bool IsDoublePoint() {
		return m_CLastShotInfo.m_isDoublePoint;
	}

	/// <summary>
	/// Folds each pending turn point into this hole's total. GREEN, FAIRWAY and PAR points are
	/// doubled when double points are on; otherwise they are multiplied by the GPPLUSADD item
	/// value. Double points win when both apply. For example, 10 points with an item value of 3 and
	/// no double gives 30. Other types are added unchanged.
	/// </summary>
	public void SetGamePointTurn(bool holeout = false) {
		foreach(CGamePoint value in m_sGamePointThisTurn) {
			if(GetUseItemEffectValue(eITEM_EFFECT_TYPE.GPPLUSADD) > 0 || m_CLastShotInfo.m_isDoublePoint) {
				if(value.type == gs.GPSHOTRESULTTYPE.GREEN || value.type == gs.GPSHOTRESULTTYPE.FAIRWAY || value.type == gs.GPSHOTRESULTTYPE.PAR) {
					if(m_CLastShotInfo.m_isDoublePoint)
						m_fGamePointThisHole += value.gamepoint * 2;
					else
						m_fGamePointThisHole += value.gamepoint * GetUseItemEffectValue(eITEM_EFFECT_TYPE.GPPLUSADD);
				}
				else {
					m_fGamePointThisHole += value.gamepoint;
				}
			}
			else {
				m_fGamePointThisHole += value.gamepoint;
			}
		}
		
		// The point result screen opens only when the local player holes out in a normal scored
		// game; gamble matches show it only on an extra hole.
		if(holeout
		   && IsMyPlayer()
		   && !Singleton<IntroTutorialMgr>.Instance.IsIntroMode()
		   && !Singleton<RoomManager>.Instance.IsFreeRounding()
		   && !Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule()
		   && (!Singleton<RoomManager>.Instance.IsGambleMatchMode() || Singleton<GambleMatchManager>.Instance.IsExtraHole())) {
			UIManager.Instance.Push<UI_ResultPoint>("ResultPoint/ResultPoint", false, false);
			UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, false);
		}

		// Clearing the double flag and the list makes sure each turn's points are counted exactly
		// once.
		m_CLastShotInfo.m_isDoublePoint = false;
		m_sGamePointThisTurn.Clear();
	}

	/// <summary>
	/// Special rules turn the player's hole ranking into round points through the ranking-point
	/// table. Other games add this hole's points to the total and reset the hole's points to zero.
	/// </summary>
	public void SetGamePointHole() {
		if(Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule()) {
			int lRank = Singleton<SpecialGameRule>.Instance.GetGurrentRoundRanking(CTerrain.Instance().GetHoleNumber(), m_sPlayerName, Singleton<RoomManager>.Instance.m_eCurrentInGameRule );

			SpecialGameRuleRankingPoint point = Singleton<SpecialGameRule>.Instance.m_ListSpecialGameRuleRankingPoint.Find(delegate(SpecialGameRuleRankingPoint lItor) {
				return lItor.m_nHoleRanking == lRank;
			});
			Singleton<SpecialGameRule>.Instance.SetRoundScoreHoleRankingScore(CTerrain.Instance().GetHoleNumber(), m_sPlayerName, point.m_nRoundPoint);
		}
		else {
			SetGamePoint(m_fGamePoint + m_fGamePointThisHole, 0f);
		}
	}

	/// <summary>
	/// Runs only for the local player or in multiplayer games. Projector setup happens only while
	/// the projector field is still null, and the plain shadow is first looked up by name, so
	/// repeated calls reuse what already exists.
	/// </summary>
	void LoadPlayerShadow() {
		if(!m_bMyPlayer && !Singleton<RoomManager>.Instance.IsMultiGame())
			return;

		if(CEngine.Instance.m_bUseProjectShadow) {
			if(m_CPlayerShadowProjector == null) {
				m_CPlayerShadowProjector = CameraManager.Instance.PlayerShadowCam.GetComponent<Projector>();
				m_CPlayerShadowProjector.transform.parent = m_sPlayerObject.transform.parent;

				if(m_sShadowRenderTexture == null)
					m_sShadowRenderTexture = new RenderTexture(1024, 1024, 0, RenderTextureFormat.ARGB32);

				// The shadow camera is disabled but keeps writing to the texture that the
				// projector material samples as _ShadowTex; clamping stops the shadow from tiling
				// across the ground.
				CameraManager.Instance.PlayerShadowCam.GetComponent<Camera>().enabled = false;
				CameraManager.Instance.PlayerShadowCam.GetComponent<Camera>().targetTexture = m_sShadowRenderTexture;
				m_CPlayerShadowProjector.material.SetTexture ("_ShadowTex", m_sShadowRenderTexture);

				Texture texture = m_CPlayerShadowProjector.material.GetTexture("_ShadowTex");
				texture.wrapMode = TextureWrapMode.Clamp;

				m_CPlayerShadowProjector.material.color = Color.white;
			}
		}
		else {
			if(m_CPlayerShadowPlain == null)
				m_CPlayerShadowPlain = GameObject.Find("PlayerShadowPlainObject");

			if(m_CPlayerShadowPlain == null) {
				GameObject shadowPrefab = ResourceLoader.Load("prefabs/PlayerShadowPlain Prefab") as GameObject;
				m_CPlayerShadowPlain = Instantiate(shadowPrefab) as GameObject;
				// Gives the instance this name so the GameObject.Find above locates it next time.
				m_CPlayerShadowPlain.name = "PlayerShadowPlainObject";
			}
		}
	}

	/// <summary>
	/// -1 marks every AI value as unset; with the play count at -1, the next SetAIShotCount call
	/// with any non-negative count counts as a change.
	/// </summary>
	public void ResetAIShotData() {
		m_bAIShotInitialized = false;
		m_bAIShotEnable = false;
		
		m_nAITeeIndex = -1;
		m_nAIShotPlayCount = -1;
		m_nAIShotResultCount = -1;
		m_nAICaseIndex = -1;
	}

	/// <summary>
	/// Acts only when the play count changes, and only for other players or when the local player
	/// is observing. The result shot count is the smaller of the two counts; for example, play 2
	/// and result 4 gives 2.
	/// </summary>
	public void SetAIShotCount(int aishotplaycount, int aishotresultcount) {
		if(m_nAIShotPlayCount != aishotplaycount) {
			if(!m_bMyPlayer || Singleton<RoomManager>.Instance.IsMyPlayerObserver()) {
				Singleton<LogManager>.Instance.Log("SetAIShotCount : " + m_sPlayerName + ", " + m_nAIShotPlayCount + " -> " + aishotplaycount + ", " + aishotresultcount + ", " + m_nShotCount + ", " + Mathf.Min(aishotplaycount, aishotresultcount));

				m_nAIShotPlayCount = aishotplaycount;
				m_nResultShotCount = Mathf.Min(aishotplaycount, aishotresultcount);
				int lActiveAIPlayerCount = m_pSceneMainGame.GetActiveAIShotPlayerCount();

				// Case selection runs once per hole. With no active AI players it is skipped, and
				// in that case m_bAIShotEnable stays false for the hole.
				if(!m_bAIShotInitialized) {
					m_bAIShotInitialized = true;
					m_nAIShotResultCount = aishotresultcount;

					if(lActiveAIPlayerCount <= 0) {
						Singleton<LogManager>.Instance.Log("AIShot Init Skip : " + m_sPlayerName + ", " + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level + ", " + lActiveAIPlayerCount);
					}
					else {
						m_nAITeeIndex = CTerrain.Instance().GetTeeNumber();
						m_nAICaseIndex = CShotDataScript.Instance.GetRandomCase(m_nAITeeIndex, m_nAIShotResultCount);
						// A case index of -1 means no recorded case fits this tee and result,
						// except that special rules force AI shots on anyway.
						m_bAIShotEnable = (m_nAICaseIndex != -1);

						if(Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule()) {
							m_bAIShotEnable = true;
						}

						Singleton<LogManager>.Instance.Log("AIShot Init " + (m_bAIShotEnable ? "Success" : "Fail") + " : " + m_sPlayerName + ", " + CTerrain.Instance().GetCourseIndex() + ", " + CTerrain.Instance().GetHoleCupNumber() + ", "
						                                   + m_nAITeeIndex + ", " + m_nAIShotResultCount + ", " + m_nAICaseIndex);
					}
				}

				if(m_nAIShotPlayCount > 0) {
					// With 10 or fewer active AI players, a player with no name card on screen is
					// not animated.
					if(UI_InGameMain.Instance != null && m_bAIShotEnable && lActiveAIPlayerCount <= 10 && !UI_InGameMain.Instance.m_sPlayerNameCard.ContainsKey(m_sPlayerName)) {
						m_bAIShotEnable = false;
						Singleton<LogManager>.Instance.Log("AIShot Hide : " + m_sPlayerName + ", " + lActiveAIPlayerCount);
					}

					if(m_bAIShotEnable) {
						Vector3 ballPosition = GetBallPos();

						NetAIPlayer lNetAIPlayer = null;
						if(GetNetPlayer() != null)
							lNetAIPlayer = GetNetPlayer() as NetAIPlayer;

						if(Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule()) {
							// In special rules the play count is used as the result count when
							// building the shot.
							m_nAIShotResultCount = aishotplaycount;
						}

						m_bAIShotEnable = m_CLastShotInfo.MakeAIShotInfo(ballPosition, m_nAITeeIndex, m_nAIShotResultCount, m_nAICaseIndex, m_nAIShotPlayCount, lNetAIPlayer);
						Singleton<LogManager>.Instance.Log("AIShot Make " + (m_bAIShotEnable ? "Success" : "Fail") + " : " + m_sPlayerName + ", " + CTerrain.Instance().GetCourseIndex() + ", " + CTerrain.Instance().GetHoleCupNumber() + ", "
						                                   + m_nAITeeIndex + ", " + m_nAIShotResultCount + ", " + m_nAICaseIndex);

						if(m_bAIShotEnable) {
							if(!m_CBall.IsActive())
								m_CBall.SetActive(true);

							// Animates the Bezier flight only when this shot is not ahead of the
							// displayed count. For example, shot count 3 with play count 3
							// animates, while play count 5 puts the ball straight at the stop
							// position.
							if(m_nAIShotPlayCount <= m_nShotCount) {
								SetPosition(ballPosition);
								m_CBall.SetBezierPoints(m_CLastShotInfo.m_fShotBezierPos, m_CLastShotInfo.m_nShotBezierTime);
								StartBezierShot();
							}
							else {
								SetPosition(m_CLastShotInfo.m_sShotStopPos);
							}
						}
					}

					if(m_bAIShotEnable) {
						// Catches the displayed shot count up to the result count when replay is
						// running.
						if(m_nShotCount < m_nResultShotCount) {
							Singleton<LogManager>.Instance.Log("AIShot Fast : " + m_nShotCount + " -> " + m_nResultShotCount);
							SetShotCount(m_nResultShotCount);
						}
					}
					else {
						Singleton<LogManager>.Instance.Log("AIShot Skip : " + m_sPlayerName + ", " + m_nAIShotResultCount + ", " + m_nAIShotPlayCount);
						SetShotCount(m_nResultShotCount);

						// When replay is off and all result shots have been played, the player
						// goes straight to hole-in.
						if(m_nAIShotResultCount == m_nAIShotPlayCount) {
							Singleton<LogManager>.Instance.Log("AIShot Skip to Holeout : " + m_sPlayerName);
							SetState(gs.PLAYERSTATE.PS_HOLEIN);
						}
					}
				}
			}
		}
	}
}
