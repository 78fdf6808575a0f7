/*
 * Advances one player by one frame and drives its shot from intro to hole end. UpdateTime first
 * adds the frame's time to the state clock, then makes one pass that syncs the swing clock
 * m_fSwingTime with the gauge or the swing animation, and a second pass that compares that clock
 * with the top and impact times to change m_ePlayerState. The packet state m_ePlayerPacketState is
 * compared against the same enum to decide which request goes out next, so both passes rely on the
 * enum's declaration order. When the player is inactive or not loaded, a finished shot is shown
 * instead by moving the ball along a Bezier path. LateUpdateTime applies IK after animation,
 * GetShotReplaySpeed scales the physics playback, and StartShotReplay resets ball, effects, tee
 * and cameras before entering the shot state again.
 */
using UnityEngine;
using System;
using System.Xml.Serialization; 
using gs;
using NetMessage;

public partial class CPlayer : CPlayerBase {

	/// <summary>
	/// Called once per frame with the elapsed seconds; while the tutorial pause flag is set it
	/// returns before touching any clock, so the paused frames' time is dropped rather than
	/// accumulated.
	/// </summary>
	public void UpdateTime(float runtime) {
		if( CEngine.Instance.m_bTestLog ) Singleton<LogManager>.Instance.LogError("CPlayer Update Start : "+m_sPlayerName+", "+m_ePlayerState+", "+m_ePlayerPacketState+", "+m_fPlayerStateTime+", "+runtime+", "+m_bTutorialPauseState+", "+m_bActive+", "+m_bResourceLoaded);
        if(m_bTutorialPauseState) return;
		// For the local player a long frame is capped at 0.03 during the intro and on the first
		// power-state frame (count 0 or 1; && binds tighter than ||, so the count test applies
		// only to PS_POWER), e.g. a 0.2 s hitch advances the gauge by only 0.03.
		if( m_bMyPlayer && runtime > 0.03f ) {
			if( m_ePlayerState == PLAYERSTATE.PS_POWER && m_nPlayerStateCount <= 1 || 
				m_ePlayerState == PLAYERSTATE.PS_INTRO) {
				runtime = 0.03f;
			}
		}

		// These two counters grow on every unpaused frame; the timed waits below compare
		// m_fPlayerStateTime with the camera and fade durations.
		m_fPlayerStateTime += runtime;
		m_nPlayerStateCount ++;
        
		if( m_bActive && m_bResourceLoaded ) {
			string sUpSwingAnimationName = GetUpSwingAnimationName();
			string sDownSwingAnimationName = GetDownSwingAnimationName();
			string sSecondStandAnimationName = GetSecondStandAnimationName();

			// Both swing clips are looked up, and m_bUpSwing picks which one's current time
			// becomes fAniTime for the shot state's swing clock.
			AnimationState _tmpAnimInfo0 = m_sPlayerObject.GetComponent<Animation>()[sUpSwingAnimationName];
			AnimationState _tmpAnimInfo1 = m_sPlayerObject.GetComponent<Animation>()[sDownSwingAnimationName];
			AnimationState sCurAnimInfo = m_bUpSwing?_tmpAnimInfo0:_tmpAnimInfo1;
			float fAnimationTime = sCurAnimInfo.length;
			float fAniTime = sCurAnimInfo.time;
            float fTopSwingTime = CConst.ANIMATION_TOPSWING_TIME;
			// Putters use their own impact time; the power and accuracy states replace both values
			// with the gauge's times below.
			float fImpactTime = IsPutting()?CConst.ANIMATION_IMPACTSWINGPUTTER_TIME:CConst.ANIMATION_IMPACTSWING_TIME;
            IMPACTZONE eImpactZone = GetImpactZone();
			bool bSideShot = (m_eShotDirection==SHOTDIRECTION.SD_NONE)?false:true;

			if( CEngine.Instance.m_bTestLog ) {
				Singleton<LogManager>.Instance.LogError("CPlayer Update Animation : "+m_bUpSwing+", "+m_fSwingTime+", "+bSideShot+", "+fAniTime+", "+sUpSwingAnimationName+
					", "+sDownSwingAnimationName+", "+fTopSwingTime);
			}
            
			// First pass: keeps the swing clock and animation in step with the current state
			// before the second pass acts on them.
			switch( m_ePlayerState ) {
			case PLAYERSTATE.PS_AIM :
				// The countdown is clamped at exactly 0, so the equality test on the next lines is
				// reliable.
				if( m_fNextAnimationTime > 0.0f ) {
					m_fNextAnimationTime = Mathf.Max(0.0f,m_fNextAnimationTime-runtime);
				}
                if (m_eClubGroup == eEQ_CLUB_TYPE.EQ_WOODS || m_eClubGroup == eEQ_CLUB_TYPE.IRON)
                {
                    // Woods and irons on a tee shot play the second stand clip each time the
                    // countdown reaches zero.
                    if (IsTShot() && m_fNextAnimationTime == 0.0f) {
                        PlaySecondStandAnimation();
                    }
                }
				// Once the second stand clip has run past its length while still reported playing,
				// the plain stand animation takes over.
				if( m_sPlayerObject.GetComponent<Animation>().IsPlaying(sSecondStandAnimationName) &&
					m_sPlayerObject.GetComponent<Animation>()[sSecondStandAnimationName].time > m_sPlayerObject.GetComponent<Animation>()[sSecondStandAnimationName].length ) {
                    
					PlayStandAnimation(false);
				}
				break;
			case PLAYERSTATE.PS_POWER :
			case PLAYERSTATE.PS_ACCURACY :
                fTopSwingTime = m_CGauge.GetBarGaugeTopTime();
                fImpactTime = m_CGauge.GetBarGaugeImpactTime();

				// The gauge speed scales the clock, e.g. runtime 0.02 at speed 1.5 adds 0.03.
				m_fSwingTime += runtime*m_fBarGaugeSpeed;
                if (m_bUpSwing){
                    if (m_bUpSwing && m_fSwingTime > fTopSwingTime) {
                        m_bUpSwing = false;
                    }

                    // In a shot tutorial, reaching the target power percent during the aim, club
                    // or skill step pauses the game and starts the next step.
                    if (Singleton<TutorialManager>.Instance.IsShotTutorial() && m_CGauge.GetPowerPercent() >= Singleton<TutorialManager>.Instance.GetCurTutorialValue()) {
                        if(m_eTutorialState == TUTORIALSTATE.TS_AIM || 
                            m_eTutorialState == TUTORIALSTATE.TS_CLUB || 
                            m_eTutorialState == TUTORIALSTATE.TS_SKILL
                            ) {
                            m_bTutorialPauseState = true;
                            
                            // Incrementing the enum moves to the next tutorial step, so the steps
                            // depend on the enum's declaration order.
                            m_eTutorialState++;
                            Singleton<TutorialManager>.Instance.StartTutorial();
                        }
                    }
                }
                else if (Singleton<TutorialManager>.Instance.IsShotTutorial() && m_fSwingTime > fImpactTime) {
                    if (m_eTutorialState == TUTORIALSTATE.TS_POWERACCURACY || m_eTutorialState == TUTORIALSTATE.TS_IMPACTSKILL) {
                        m_fSwingTime = fImpactTime; //파워게제지 타임은 fImpactTime이상이 되어서는 안됨
                        m_bTutorialPauseState = true;
                        m_eTutorialState++;
                        Singleton<TutorialManager>.Instance.StartTutorial();
                    }
                }
				break;
			case PLAYERSTATE.PS_SHOT :
				// In the shot state the clock follows the animation: the upswing clip's time while
				// rising, then top time plus the downswing clip's time, so the clock stays
				// continuous across both clips, e.g. top 1.0 with the downswing at 0.3 gives 1.3.
				if( m_bUpSwing ) {
					m_fSwingTime = fAniTime;
                    if (m_fSwingTime > fTopSwingTime) {
						if( bSideShot && m_eShotDirection==SHOTDIRECTION.SD_TRIPLESWING ) {
							// 샷을 하고 나서 첫번째 스윙이 끝나는 타이밍에 같은 상황을 피하기 위해 여기서 바꿔줌
							CameraManager.Instance.ChangeState("ShotCamera");
						}
						// Passing the top switches to the downswing clip; every later frame takes
						// the else branch.
						m_bUpSwing = false;
						PlaySwingAnimation();
					}
				}
				else {
					m_fSwingTime = fTopSwingTime+fAniTime;
				}
                // The swing whoosh plays once, 0.1 s before impact; the flag blocks repeats until
                // it is reset, and wedges and putters stay silent.
                if (m_fSwingTime > fImpactTime-0.1f && !m_bSwingSoundPlayed) {
                    m_bSwingSoundPlayed = true;
					if( m_eClubGroup != eEQ_CLUB_TYPE.EQ_WEDGE && m_eClubGroup != eEQ_CLUB_TYPE.PUTTER ) {
						Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_Swing",1.0f);	
					}
                }
				break;
			}

			UpdatePlayerShadow();

			// Second pass: acts on the clock just set and moves the state machine forward.
			switch( m_ePlayerState ) {
			case PLAYERSTATE.PS_INIT :
				// PS_INIT lasts a single frame.
				SetState(PLAYERSTATE.PS_INTRO);
				break;
			case PLAYERSTATE.PS_INTRO :
				// cam is null when the current camera is not an IntroCamera, and then only the
				// timer can end the intro.
				IntroCamera cam = CameraManager.Instance.CurrentCam as IntroCamera;
				if( m_fPlayerStateTime > CConst.CAMERA_INTRO_TIME || (cam!=null && cam.IsEnd()) ) {
					if (UI_GambleHoleRewardBoard.Instance != null) { UI_GambleHoleRewardBoard.Instance.Destroy(); }

					SetState(PLAYERSTATE.PS_STANDBY);// 샷준비단계로
					// Only the local player reports the hole start: multiplayer sends a request,
					// while single and tour single games restore a pending item or shot kept in
					// GameHistoryManager.
					if( IsMyPlayer() ) {
						if( Singleton<RoomManager>.Instance.IsMultiGame() ) {
							Singleton<CNetwork>.Instance.GAME_REQ_GAME_HOLE_PLAY();
						}
						else if( Singleton<RoomManager>.Instance.IsSingleGame() || Singleton<RoomManager>.Instance.IsTourSingleGame() ) {
                            // Non-zero item ids mark a pending item. With a new-style shot record
                            // whose item has the replay-shot effect, club, skill, pin ratio and
                            // target are restored; the skill only if it was used and is not
                            // SKILL_LESSENARROW.
                            if (Singleton<GameHistoryManager>.Instance.mTempCurItemInfo != 0 || Singleton<GameHistoryManager>.Instance.mTempCurItemInfoNew != 0) { // 표시했던 아이템 사용 처리.
                                if (Singleton<GameHistoryManager>.Instance.mTempCurShotInfoNew != null) { // 표시했던 샷 정보 처리.
                                    ItemBase targetItem = Singleton<ItemManager>.Instance.GetItem(Singleton<GameHistoryManager>.Instance.mTempCurItemInfoNew);

                                    if (targetItem != null && targetItem.GetItemEffect(eITEM_EFFECT_TYPE.REPLAT_SHOT) != null) {
                                        SetClub(Singleton<GameHistoryManager>.Instance.mTempCurShotInfoNew.m_eShotClubType);

                                        if (Singleton<GameHistoryManager>.Instance.mTempCurShotInfoNew.m_nShotSkillUse != 0 && Singleton<GameHistoryManager>.Instance.mTempCurShotInfoNew.m_eShotSkill != SKILL.SKILL_LESSENARROW) {
                                            SetSkill(Singleton<GameHistoryManager>.Instance.mTempCurShotInfoNew.m_eShotSkill, -1);
                                        }
                                        Target.Instance.PinRatio = Singleton<GameHistoryManager>.Instance.mTempCurShotInfoNew.m_fTargetPinRatio;
                                        SetTargetPositionWithShotGuide(Singleton<GameHistoryManager>.Instance.mTempCurShotInfoNew.m_sShotTargetPos, true);
                                    }
                                }
                                else if (Singleton<GameHistoryManager>.Instance.mTempCurShotInfo != null) {
                                    SetTargetPosition(Singleton<GameHistoryManager>.Instance.mTempCurShotInfo.m_sShotTargetPos, true);
                                }

                                // The continued flag is set only around the two slot uses and the
                                // refresh, and the pending ids are zeroed after being copied, so
                                // the restore happens once.
                                Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.continued = true; // 표시했던 아이템 사용정보 있을 경우 true 로 변경.
                                Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem = Singleton<GameHistoryManager>.Instance.mTempCurItemInfo;
                                Singleton<GameHistoryManager>.Instance.mTempCurItemInfo = 0;
                                Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItemNew = Singleton<GameHistoryManager>.Instance.mTempCurItemInfoNew;
                                Singleton<GameHistoryManager>.Instance.mTempCurItemInfoNew = 0;
                                Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.UseSelectedItem(false, ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_FIRST);
                                Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.UseSelectedItem(false, ItemUse.INGAME_USE_ITEM_SLOT.INGAME_USE_ITEM_SLOT_SECOND);
                                RefreshUseItem();
                                Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.continued = false;
                                Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.OpenPop = false;
                            } else if (Singleton<GameHistoryManager>.Instance.mTempCurShotInfo != null) { // 표시했던 샷 정보 처리.
                                m_CLastShotInfo = Singleton<GameHistoryManager>.Instance.mTempCurShotInfo;
                                Singleton<GameHistoryManager>.Instance.mTempCurShotInfo = null;
                                StartObserveShot(false);
                                mIsContinueReplayShot = true;
                            }
						}
					}
				}
				break;
			case PLAYERSTATE.PS_STANDBY :
				// Waits until the packet state has moved past standby, which relies on the enum
				// order.
				if( m_ePlayerPacketState > PLAYERSTATE.PS_STANDBY ) {
					SetState(PLAYERSTATE.PS_TEEOFF);
				}
				break;
			case PLAYERSTATE.PS_POWER :
				// With power fix on, reaching the fixed time ends the power phase: putts jump
				// straight to impact time and are shot, other clubs move on to accuracy.
				m_CGauge.SetPowerTime(m_fSwingTime, m_bUpSwing);
                if (m_CGauge.UsePowerFix && m_CGauge.CheckFixedPowerTime())
                {
                    if (IsPutting()) {
                        m_fSwingTime = m_CGauge.GetBarGaugeImpactTime();
						m_CGauge.CatchImpactZone(m_fSwingTime);
                        // With the shot shield on, a local multiplayer shot first sends a network
                        // check and waits in PS_REPLAYSWING instead of running physics at once.
                        if (Singleton<RoomManager>.Instance.MultiShotShild) {
							if( IsMyPlayer() && Singleton<RoomManager>.Instance.IsMultiGame() ) {
								Singleton<CNetwork>.Instance.GAME_REQ_BEFORE_SHOT_NETWORK_CHECK();
								SetState(PLAYERSTATE.PS_REPLAYSWING);
							}
							else {
								SetState(PLAYERSTATE.PS_SHOT);
                            	RunPhysics(0.0f);                     
							}
                        }
                        else {
                            SetState(PLAYERSTATE.PS_SHOT);
                            RunPhysics(0.0f);                     
                        }
                        CPuttingLine.Instance.Enable(false);
                    }
                    else {
                        SetState(PLAYERSTATE.PS_ACCURACY);
                    }
                }
                // Letting the clock run past impact plus the end blank time without a release
                // cancels the shot and returns to aiming.
                if (m_fSwingTime >= fImpactTime + CConst.BARGAUGE_ENDBLANKTIME) {
                    OnCancelShot();
                    SetState(PLAYERSTATE.PS_AIM);                 
                }
				break;
			case PLAYERSTATE.PS_ACCURACY :
				// Accuracy is only sampled in the downswing.
				if( !m_bUpSwing ) {
					m_CGauge.SetAccuracyTime(m_fSwingTime);
				}
                // Both branches take the same steps, so the accuracy window closes at whichever of
                // the two limits the clock reaches first.
                if (m_fSwingTime >= fImpactTime + CConst.BARGAUGE_ENDBLANKTIME)
                {
                    m_CGauge.SetLastPowerPercent();
                    OnCancelShot();
                    SetState(PLAYERSTATE.PS_AIM);                    
                }
                else if (m_fSwingTime > fImpactTime + 0.3f) {
                    m_CGauge.SetLastPowerPercent();
                    OnCancelShot();
                    SetState(PLAYERSTATE.PS_AIM);
                }
				break;
			case PLAYERSTATE.PS_SHOT :
                    // Acts once the swing clock reaches impact time.
                    if (m_fSwingTime >= fImpactTime) {
                        Singleton<LogManager>.Instance.Log("perfectshot start : "+m_eShotDirection+", "+m_nTripleSwingCount);
                        // A triple swing repeats the impact while the count is below 3: each pass
                        // plays the shot sound and effect once, moves the ball out for a short
                        // window, then resets ball and swing; at 3 the normal branch finishes the
                        // shot.
                        if (m_eShotDirection == SHOTDIRECTION.SD_TRIPLESWING && m_nTripleSwingCount < 3) {
                            // Horizontal unit direction from the ball's start to the target.
                            UnityEngine.Vector3 targetPos = CUtilPlugin.Instance.GetVectorXZ(m_sTargetPosition - m_sBallSourcePosition).normalized;

                            if (m_bShotSoundPlayed == false) {
                                PlayShotSound();
                                if (m_bUsePerfectShotEffect) {
                                    Singleton<CEffectManager>.Instance.Stop(INGAMEEFFECT.IGE_BALLSHOT_PERFECTSHOT);
                                    Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_BALLSHOT_PERFECTSHOT);
                                }
								if( m_bIsTShot && !IsPutting() ) {						
									CTerrain.Instance().ShotTeePin(targetPos);
								}

                            }
                            // The ball flies for 0.4 s after impact on count 1 and 0.25 s
                            // otherwise.
                            if (m_fSwingTime < (fImpactTime + ((m_nTripleSwingCount == 1) ? 0.4f : 0.25f))) {
                                float fCurShotTime = m_fSwingTime - fImpactTime;
                                // The club's angle in degrees is turned into a launch direction
                                // mixing that horizontal heading with up by cos and sin; the ball
                                // moves 50 units per second along it, e.g. 0.2 s after impact it
                                // is 10 units out.
                                float fAngle = CPhysics.Instance.GetClubAngle(m_eClubType, CConst.CLUBMINDIST[(int)m_eClubType]);
                                UnityEngine.Vector3 ballMoveDir = (targetPos * Mathf.Cos(fAngle * CConst.D2R) + UnityEngine.Vector3.up * Mathf.Sin(fAngle * CConst.D2R)).normalized;
                                m_CBall.SetPosition(m_sBallSourcePosition + ballMoveDir * fCurShotTime * 50.0f);
                                m_CBall.Refresh();
                            }
                            else {
                                // Clearing both sound flags and restarting the camera and
                                // animation makes the next pass play like a fresh swing from the
                                // original ball spot.
                                m_nTripleSwingCount++;
                                m_bSwingSoundPlayed = false;
                                m_bShotSoundPlayed = false;
                                CameraManager.Instance.CurrentCam.Restart();
                                m_sPlayerObject.GetComponent<Animation>().Stop();
                                PlaySwingAnimation();
                                m_CBall.SetPosition(m_sBallSourcePosition);
                                m_CBall.Refresh();
								if( m_bIsTShot && !IsPutting() ) {
									CTerrain.Instance().SetTeePin(m_bIsTShot,GetTeeNumber());
								}
                            }
                        }
                        else {
                            // For non-putts the clip time is set to clock minus top time so the
                            // pose matches the clamped impact moment.
                            if (!IsPutting()) {
                                m_fSwingTime = fImpactTime; //체크 임펙트 타임으로 최대값으로 했으나, 체크바가 끝나고 스윙을 계속 한다면, 이모션이 발생할 수 있음
                                m_sPlayerObject.GetComponent<Animation>()[m_sCurAnimationName].time = m_fSwingTime - fTopSwingTime;
                            }
                            SetState(PLAYERSTATE.PS_SHOTCALCULATE);
                        }
                        Singleton<LogManager>.Instance.Log("perfectshot tripleswing end : " + m_nTripleSwingCount);
                    }
                    break;
			// Physics runs, then the recorded flight is played back at the replay speed.
			case PLAYERSTATE.PS_SHOTCALCULATE :
				CMuligunLine.Instance.Enable(false);
                CPhysics.Instance.UpdatePhysics(runtime*2.0f);
                if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode()) {
                    // Intro mode uses the engine's intro ball speed factor instead of 2.
                    CPhysics.Instance.UpdatePhysics(runtime * CEngine.Instance.m_IntroBallSpeed);
                } else {
                    CPhysics.Instance.UpdatePhysics(runtime * 2.0f);
                }
				// While the flag collider is off, the flag is hidden whenever the ball is within 5
				// units of the hole on the XZ plane.
				if( !CTerrain.Instance().GetFlagColliderEnable() ) {
					CTerrain.Instance().SetFlagRenderEnable(CUtilPlugin.Instance.GetDistXZ(GetBallPos(),CTerrain.Instance().GetHolePos())>5.0f);
				}
				
				if( CEngine.Instance.m_bTestLog ) Singleton<LogManager>.Instance.LogError("CPlayer Update Physics : "+runtime);
				
                float m_fShotReplaySpeed = GetShotReplaySpeed();
				// A true result turns on the waiting UI and is the signal, below, to read the stop
				// position from the recorded trace.
				bool bMiss = CPhysics.Instance.ReplayPhysics(runtime*m_fShotReplaySpeed);
				if( bMiss && UI_Waiting.Instance != null ) UI_Waiting.Instance.TurnOn();

				if( CEngine.Instance.m_bTestLog ) Singleton<LogManager>.Instance.LogError("CPlayer Update Replay : "+bMiss+", "+m_bMyPlayer+", "+m_ePlayerPacketState);
				
				// The local player sends the shot request while the packet state is behind
				// SHOTCALCULATE, sends the stop position and terrain taken at m_nBallTraceOffset
				// once it equals it, and after that branches on the stop state.
				if( m_bMyPlayer ) {
					if( m_ePlayerPacketState < PLAYERSTATE.PS_SHOTCALCULATE ) { // 로직서버에 리플레이 샷결과 패킷보내기
						GAME_REQ_GAME_SHOT_EX();
					}
					else if( m_ePlayerPacketState == PLAYERSTATE.PS_SHOTCALCULATE ) {
						if( bMiss ) {
							int nOffset = CPhysics.Instance.m_nBallTraceOffset;
							CPhysics.Instance.m_CShotInfo.m_sShotStopPos = CPhysics.Instance.m_sBallPosRecord[nOffset];
							CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType = CPhysics.Instance.m_eTerrainTypeRecord[nOffset];
                            if( m_bAutoPutt ) {
                                // An auto putt is a tap-in given to the player: it always reports
                                // the cup as its stop terrain (reported as the green, the ball was
                                // tapped again from the cup at the next turn and flew out of it).
                                CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType = TERRAINTYPE.TT_HOLE;
                            }
							GAME_REQ_GAME_SHOT_EX2();
						}
					}
					else {
						if( bMiss ) {
							BranchShotStopState();
						}
					}
				}
				else {
					// A remote player waits for both the playback result and the received shot
					// result before taking the stop data.
					if( bMiss && mRcvShotResult ) {
						int nOffset = CPhysics.Instance.m_nBallTraceOffset;
						CPhysics.Instance.m_CShotInfo.m_sShotStopPos = CPhysics.Instance.m_sBallPosRecord[nOffset];
						CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType = CPhysics.Instance.m_eTerrainTypeRecord[nOffset];
						BranchShotStopState();
					}
				}

				// The shot voice plays once per shot, 0.5 s into the state; the voice state is
				// advanced first so it cannot repeat.
				if( m_eVoiceState < VOICESTATE.VS_SHOTVOICE && m_fPlayerStateTime > 0.5f ) {
					m_eVoiceState = VOICESTATE.VS_SHOTVOICE;
					if( !IsPutting() ) {
						if( eImpactZone == IMPACTZONE.IZ_PERFECT ) {
                            if (m_bUsePerfectShotEffect) {
                                Singleton<EffectSoundManager>.Instance.PlayOneShotRandom("ES_PerfectShot_", startNum: 1, endNum:2, fVolume: 1.0f);
                                Singleton<EffectSoundManager>.Instance.PlayOneShot("PerfectShot", 1.0f);
                            }
						}
						else if( eImpactZone == IMPACTZONE.IZ_GOOD ) {
                            // The nice-shot voice needs a tee shot and a locale other than Korean,
                            // Japanese or Russian.
                            eLANGUAGE_CODE code = Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale;
                            if (m_bIsTShot && 
                                code != eLANGUAGE_CODE.KOREAN && 
                                code != eLANGUAGE_CODE.JAPANESE && 
                                code != eLANGUAGE_CODE.RUSSIAN) {
                                    Singleton<EffectSoundManager>.Instance.PlayOneShotRandom("ES_NiceShot_", startNum: 1, endNum:2, fVolume: 1.0f);
                            }
                        }
					}
				}
				break;
			// The local player runs ShotEndMyPlayer; a remote one moves on after the shot-end
			// camera time, and outside the long-putting and near-pin rules also waits until the
			// result count has caught up with the shot count.
			case PLAYERSTATE.PS_NEXTSHOT :
				if( m_bMyPlayer ) {
					if (!ShotEndMyPlayer()) {
						break;
					}
				}
				else {
					if( Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule() ) {
						if (m_fPlayerStateTime > CConst.CAMERA_SHOTEND_TIME) {
							SetNextShot();
						}
					}
					else {
						if (m_nShotCount <= m_nResultShotCount && m_fPlayerStateTime > CConst.CAMERA_SHOTEND_TIME) {
							SetNextShot();
						}
					}
				}
				break;
			case PLAYERSTATE.PS_HOLEIN :
			case PLAYERSTATE.PS_DOUBLEPAR :
			case PLAYERSTATE.PS_HOLEOUT :
				// The hole-end wait is the larger of CAMERA_HOLEIN_TIME and the current clip's
				// length plus 0.15, times 1.7 under the long-putting or near-pin rule; e.g. a
				// hole-in time of 3.0 and a 4.0 clip give 4.15, then 7.055.
				float fShotEndTime = CConst.CAMERA_HOLEIN_TIME;
				if (m_sCurAnimationName != null && !string.IsNullOrEmpty(m_sCurAnimationName)) {
					fShotEndTime = Mathf.Max(CConst.CAMERA_HOLEIN_TIME, m_sPlayerObject.GetComponent<Animation>()[m_sCurAnimationName].length + 0.15f);
				}
				if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule()) {
					fShotEndTime *= 1.7f;
				}
				if( m_bMyPlayer ) {
					// Single games also raise the result locally, since no server answers them.
					if( m_ePlayerPacketState < PLAYERSTATE.PS_SHOTEND ) { // 패킷보내기
						GAME_REQ_GAME_SHOT_RESULT();
						if( !Singleton<RoomManager>.Instance.IsMultiGame() ) {
							GAME_NOT_GAME_SHOT_RESULT();
						}
					}
					else if( m_ePlayerPacketState == PLAYERSTATE.PS_SHOTEND ) {
						// m_pointCalculate makes the hole-out point turn run once.
						if(m_holeout && m_pointCalculate ) {
							m_pointCalculate = false;
							SetGamePointTurn(true);
						}
						// True only on the frame whose time crosses fShotEndTime minus 0.6 (last
						// frame below it, this one above), so the result board and fade start
						// once, e.g. at 3.55 for an end time of 4.15.
						if( m_fPlayerStateTime-runtime < fShotEndTime-0.6f && m_fPlayerStateTime > fShotEndTime-0.6f ) {
							UIManager.Instance.Pop<UI_ResultPoint>(true);
							m_pSceneMainGame.StartScreenFade(true);
						}
						// Single games score the hole (except under the long-putting and near-pin
						// rules) and raise the hole result; multiplayer games activate the top
						// player and save.
						if( m_fPlayerStateTime > fShotEndTime ) {
							SetState(PLAYERSTATE.PS_WAIT);
							GAME_REQ_GAME_SHOT_MOTION();
							if( !Singleton<RoomManager>.Instance.IsMultiGame() ) {
                                if (!Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
                                {
                                    SetGamePointHole();	
                                }
                                m_pSceneMainGame.GAME_NOT_GAME_HOLE_RESULT();								
							}
							else { 
								CPlayerManager.SetActiveTopPlayer();
								Singleton<SaveManager>.Instance.SaveGame();
							}
						}
					}
				}
				else {
					// In PvP and gamble matches a remote player skips the fade and goes straight
					// to waiting.
					if( Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode() ) {
						SetState(PLAYERSTATE.PS_WAIT);
					}
					else {
						if( m_fPlayerStateTime-runtime < fShotEndTime-0.6f && m_fPlayerStateTime > fShotEndTime-0.6f ) {
							m_pSceneMainGame.StartScreenFade(true);
						}
						if (m_nShotCount <= m_nResultShotCount && m_fPlayerStateTime > fShotEndTime) {
							SetState(PLAYERSTATE.PS_WAIT);
							CPlayerManager.SetActiveTopPlayer();
						}
					}
				}
				break;
            case PLAYERSTATE.PS_CEREMONY :
                float fCeremonyEndTime = CConst.CAMERA_CEREMONY_TIME;
                // Same one-frame crossing test as the hole end, fading 0.6 s before the ceremony
                // time ends.
                if (m_fPlayerStateTime - runtime < fCeremonyEndTime - 0.6f && m_fPlayerStateTime > fCeremonyEndTime - 0.6f) {
                    m_pSceneMainGame.StartScreenFade(true); 
                }
                if (m_fPlayerStateTime > fCeremonyEndTime) {
                    SetState(PLAYERSTATE.PS_CEREMONYEND);
                }
                break;
			}
		}
		else if( !IsHoleOut() && IsAfterShot() && !IsConcedeEnd() ) {
			if( m_CBall.SetBezierPosition(m_fPlayerStateTime) ) {
				if( m_nShotCount <= m_nResultShotCount ) {
					m_CBall.SetState(BALLSTATE.BS_STOP);
					BranchShotStopState();
					if (IsHoleOut()) {
						SetState(PLAYERSTATE.PS_WAIT);
					}
					else {
						SetNextShot();
					}
				}
            }
            m_CBall.Refresh();
		}

		// After a PvP finish other than a draw, the idle clip crossfades in and the win or lose
		// clip is queued behind it, repeating every 10 to 15 random seconds.
		if (m_ePlayerState == PLAYERSTATE.PS_FINISH && m_eLastPvpResult != eHOLE_RESULT.DRAW) {
			string sVitoryAnimName = GetAnimationName(m_eLastPvpResult == eHOLE_RESULT.WINNER ? PLAYERANIMATION.PA_CEREMONY_WIN : PLAYERANIMATION.PA_PVP_LOSEARM);
			string sLoopAnimName = GetAnimationName(m_eLastPvpResult == eHOLE_RESULT.WINNER ? PLAYERANIMATION.PA_CEREMONY_WIN : PLAYERANIMATION.PA_PVP_LOSEIDLE);
			if (m_fNextAnimationTime > 0.0f) {
				m_fNextAnimationTime = Mathf.Max(0.0f, m_fNextAnimationTime - runtime);
			}
			if (m_fNextAnimationTime == 0.0f) {
				m_sPlayerObject.GetComponent<Animation>().CrossFade(sLoopAnimName, 0.5f);
				m_sPlayerObject.GetComponent<Animation>()[sLoopAnimName].wrapMode = WrapMode.Once;
				m_sPlayerObject.GetComponent<Animation>().CrossFadeQueued(sVitoryAnimName, 0.5f);
				m_fNextAnimationTime = UnityEngine.Random.Range(10.0f, 15.0f);
			}
		}
		if( CEngine.Instance.m_bTestLog ) Singleton<LogManager>.Instance.LogError("CPlayer Update End : "+m_sPlayerName);
	}

	/// <summary>
	/// Works in two steps keyed on the packet state: before SHOTEND it requests the result, and
	/// once at SHOTEND and past the shot-end camera time it sends the motion request and, in single
	/// games, moves to the next shot. It returns true on every path.
	/// </summary>
	public bool ShotEndMyPlayer() {
		if( m_ePlayerPacketState < PLAYERSTATE.PS_SHOTEND ) { // 패킷보내기
			GAME_REQ_GAME_SHOT_RESULT();
			if( !Singleton<RoomManager>.Instance.IsMultiGame() ) {
				GAME_NOT_GAME_SHOT_RESULT();
			}
		}
		else if( m_ePlayerPacketState == PLAYERSTATE.PS_SHOTEND && m_fPlayerStateTime > CConst.CAMERA_SHOTEND_TIME ) {
			GAME_REQ_GAME_SHOT_MOTION();
			if( !Singleton<RoomManager>.Instance.IsMultiGame() ) {
				SetNextShot();
				// The quest tutorial check is skipped when the hole is finished.
				if( !IsHoleOut() ) {
					Singleton<QuestManager>.Instance.QuestTutorialCheck();
				}
			}
		}
		return true;
	}

	/// <summary>
	/// IK runs while any animation plays, plus exactly one frame after it stops, since that frame
	/// sets m_bAfterShotAnimationIKApply and later idle frames skip the block.
	/// </summary>
	public void LateUpdateTime(float runtime) {
		if( m_sPlayerObject.GetComponent<Animation>().isPlaying || !m_bAfterShotAnimationIKApply ) {  
			if( !m_sPlayerObject.GetComponent<Animation>().isPlaying ) {
				m_bAfterShotAnimationIKApply = true;
			}

			// ApplyIK's second argument is true while the stand clip plays and for one frame after
			// it ends, when the flag is restored.
			bool bIKAnimationPlaying = m_sPlayerObject.GetComponent<Animation>().IsPlaying(GetStandAnimationName());
			if( bIKAnimationPlaying && m_bAfterSwingAnimationIKApply ) {
				m_bAfterSwingAnimationIKApply = false;
			}

			ApplyIK(runtime, !m_bAfterSwingAnimationIKApply);

			if( !bIKAnimationPlaying && !m_bAfterSwingAnimationIKApply ) {
				m_bAfterSwingAnimationIKApply = true;
			}
		}
	}

    /// <summary>
    /// PvP and gamble matches play non-putts at 1.8; elsewhere only the local player with shot skip
    /// on gets 1.8, and putts are never sped up by shot skip.
    /// </summary>
    public float GetShotReplaySpeed() {
        if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode()) {
            return IsPutting() ? CConst.SHOT_PUTT_SPEED : 1.8f;
        }
        else {
            float fShotReplaySpeed;
            bool bSkiptOn = (m_bMyPlayer && CEngine.Instance.m_bShotSkipOn && !IsPutting()); // 퍼팅 배속 재생 안함
            if (bSkiptOn) {
                fShotReplaySpeed = 1.8f;
            }  else {
                fShotReplaySpeed = IsPutting() ? CConst.SHOT_PUTT_SPEED : CConst.SHOT_FLYING_SPEED;
            }

            return fShotReplaySpeed;
        }
    }

	/// <summary>
	/// Replays the current shot from its source: direction is reset to SD_NONE so no triple swing
	/// repeats, physics restarts, ball, effects and tee pin are restored, and the shot camera is
	/// set before PS_SHOT lets the swing clock follow the animation again.
	/// </summary>
	public void StartShotReplay() {
        Singleton<LogManager>.Instance.Log("StartShotReplay : " + m_sPlayerName + ", " + m_sBallSourcePosition);
		m_bShotReplaying = true;
        m_bSwingSoundPlayed = false;
        m_bShotSoundPlayed = false;
        m_eShotDirection = SHOTDIRECTION.SD_NONE;
        CPhysics.Instance.RestartPhysics();
        m_CBall.SetPosition(m_sBallSourcePosition);
        m_CBall.Refresh();
        Singleton<CEffectManager>.Instance.Reset();
        CTerrain.Instance().SetTeePin(m_bIsTShot,GetTeeNumber());
        CameraManager.Instance.ChangeState("FixedCamera");
        CameraManager.Instance.ChangeState("ShotCamera");

		SetState(PLAYERSTATE.PS_SHOT);
	}

    /// <summary>
    /// Cancellations are counted only while a tutorial is playing.
    /// </summary>
    private void OnCancelShot() {
        if (Singleton<TutorialManager>.Instance.IsTutorialPlaying()) {
            Singleton<TutorialManager>.Instance.AddCancelCount();
        }
    }
}
