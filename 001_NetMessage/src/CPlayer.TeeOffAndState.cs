/*
 * Runs a golf player's per-turn state machine and the tee-off sequence for each hole. SetState
 * records the transition, resets the state timers, and for the active player runs the camera,
 * gauge, effect, sound and UI work for the state being entered. Entering PS_TEEOFF picks a banner
 * animation by game rule and hole situation. The banner's completion callback is StartTeeOff, or
 * the skins prize popup for the local player in gamble mode. StartTeeOff resets the mulligan
 * records, takes a snapshot of the starting position in single games, moves the player to PS_AIM
 * and may open a tee-shot timer. Entering PS_NEXTSHOT appends a further snapshot with the ball
 * track from physics, and PlayJudge plays the result text and sounds after a shot.
 */
using gs;
using NetMessage;
using Newtonsoft.Json;
using UnityEngine;

public partial class CPlayer : CPlayerBase
{
	public PLAYERANIMATION ReservedAni
	{
		get
		{
			return mReservedAni;
		}
		set
		{
			mReservedAni = value;
		}
	}

	/// <summary>
	/// Does nothing for an inactive player or when projected shadows are in use; only the
	/// shadow-plane renderer is toggled.
	/// </summary>
	public void EnableShadowRender(bool enable)
	{
		if (m_bActive)
		{
			if (CEngine.Instance.m_bUseProjectShadow)
			{
				return;
			}
			if (m_CPlayerShadowPlain != null)
			{
				m_CPlayerShadowPlain.GetComponent<Renderer>().enabled = enable;
			}
		}
	}

	/// <summary>
	/// In DoTeeOffOtherGameRules this is the banner callback in place of StartTeeOff, so the prize
	/// popup opens and UGUI switching is disabled instead of the turn starting.
	/// </summary>
	public void ShowSkinsStartRewardInfo()
	{
		UIManager.Instance.Push<UI_SkinsMatch_StartPrize>("SkinsMatch/SkinsMatch_StartPrize", false, false);
		UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, false);
	}

	public void StartTeeOff()
	{
		CEngine.Instance.StartHoleTeeOff();
		// The mulligan history is cleared before the new snapshot is added, so index 0 of the list
		// is always this turn's starting point.
		m_lstMuligunRecords.Clear();
		m_LastestMuligunInfo = null;
		m_iMuligunStartIdx = 0;
		if (Singleton<GameHistoryManager>.Instance.m_kUseItemRecord != null && Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse != null)
		{
			Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.MuligunStateInit();
			// With more than one shot already counted, the mulligan item is flagged IsNoInfo,
			// otherwise IsNoShot, before its availability is checked again.
			if (GetShotCount() > 1)
			{
				Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.IsNoInfo = true;
			}
			else
			{
				Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.IsNoShot = true;
			}
			Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.CheckAvailableMuligun();
		}
		if (!Singleton<RoomManager>.Instance.IsMultiGame() && IsMyPlayer())
		{
			// Hole numbers are 1-based, so hole 1 reads m_sHoleRecords[0]. The snapshot stores the
			// tee position, the current wind and this hole's points so the turn can be restored
			// later.
			MuligunRecordInfo muligunRecordInfo = new MuligunRecordInfo(CTerrain.Instance().GetTShotPos(GetTeeNumber()), CTerrain.Instance().m_fCurWindAngle, CTerrain.Instance().m_fCurWindSpeed, m_fGamePointThisHole, Singleton<GameHistoryManager>.Instance.m_sHoleRecords[CTerrain.Instance().GetHoleNumber() - 1], Singleton<GameHistoryManager>.Instance.m_sGameRecord);
			muligunRecordInfo.SetShotInfo(m_CLastShotInfo);
			m_LastestMuligunInfo = muligunRecordInfo;
			m_lstMuligunRecords.Add(muligunRecordInfo);
		}
		// Entering PS_AIM re-runs SetState, which sets up the camera, target, gauge and shot guide
		// for aiming.
		SetState(PLAYERSTATE.PS_AIM);
		Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_MyTurnBell");
		SetTeeShotTimer();
	}

	private void SetTeeShotTimer()
	{
		// A timer is created only for a tee shot when none is open yet and the manager's data has
		// a positive mTime.
		if (!(UI_TeeShotTimer.Instance != null) && IsTShot())
		{
			TeeShotTimerData data = Singleton<TeeShotTimerMgr>.Instance.GetData();
			if (data != null && 0 < data.mTime)
			{
				new UI_TeeShotTimer(UI_InGameMain.Instance, data, Singleton<TeeShotTimerMgr>.Instance.DelayTime);
			}
		}
	}

	public void DoTeeOffOtherGameRules()
	{
		// Only the first shot of a hole gets a banner or popup; every later shot starts the turn
		// at once.
		if (m_nShotCount == 1)
		{
			if (Singleton<RoomManager>.Instance.IsFreeRounding() || (Singleton<RoomManager>.Instance.RoomInfo.startHoleIndex == CTerrain.Instance().GetHoleNumber() && m_nShotCount == 1))
			{
				if (Singleton<RoomManager>.Instance.IsGambleMatchMode() && IsMyPlayer())
				{
					// Screen sizes use integer division, so a width of 1920 with SCALE 1 gives an
					// x of 960 - 375 = 585 and a height of 1080 gives a y of 360.
					UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/teeoff", AnchorPresets.TopLeft, new Vector2((float)(Screen.width / 2) - 375f * TextureMgr.Instance.SCALE, Screen.height / 3), ShowSkinsStartRewardInfo);
				}
				else
				{
					UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/teeoff", AnchorPresets.TopLeft, new Vector2((float)(Screen.width / 2) - 375f * TextureMgr.Instance.SCALE, Screen.height / 3), StartTeeOff);
				}
				Singleton<EffectSoundManager>.Instance.PlayOneShot("Teeoff");
			}
			else if (Singleton<GameHistoryManager>.Instance.LastHoleIndex == CTerrain.Instance().GetHoleNumber())
			{
				// On the last hole, the banner plays only when ranks need sorting. If they don't,
				// the turn starts at once, or the prize popup opens in gamble mode.
				if (Singleton<GameHistoryManager>.Instance.IsNeedSortRank())
				{
					if (Singleton<RoomManager>.Instance.IsGambleMatchMode() && IsMyPlayer())
					{
						UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/finishhole", AnchorPresets.TopLeft, new Vector2(Screen.width / 2, Screen.height / 3), ShowSkinsStartRewardInfo);
					}
					else
					{
						UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/finishhole", AnchorPresets.TopLeft, new Vector2(Screen.width / 2, Screen.height / 3), StartTeeOff);
					}
					Singleton<EffectSoundManager>.Instance.PlayOneShot("Finishhole");
				}
				else if (Singleton<RoomManager>.Instance.IsGambleMatchMode() && IsMyPlayer())
				{
					ShowSkinsStartRewardInfo();
				}
				else
				{
					StartTeeOff();
				}
			}
			else if (Singleton<RoomManager>.Instance.IsGambleMatchMode() && Singleton<GambleMatchManager>.Instance.IsExtraHole())
			{
				UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/extra_hole", AnchorPresets.TopLeft, new Vector2(Screen.width / 2, Screen.height / 3), StartTeeOff);
				new GuiOneShotTextAni(GuiManager.Instance.Canvas, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2705", true), string.Empty, new Color32(byte.MaxValue, 75, 196, 0), 3000, null);
				Singleton<EffectSoundManager>.Instance.PlayOneShot("Finishhole");
			}
			else if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && Singleton<PvpMatchMgr>.Instance.IsExtraHole())
			{
				UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/extra_hole", AnchorPresets.TopLeft, new Vector2(Screen.width / 2, Screen.height / 3), StartTeeOff);
				new GuiOneShotTextAni(GuiManager.Instance.Canvas, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2209", true), string.Empty, new Color32(byte.MaxValue, 75, 196, 0), 3000, null);
				Singleton<EffectSoundManager>.Instance.PlayOneShot("Finishhole");
			}
			else if (Singleton<PvpMatchMgr>.Instance.IsUpDormie())
			{
				UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/updormie", AnchorPresets.TopLeft, new Vector2((float)(Screen.width / 2) - 508f * GuiControl.SCALE, Screen.height / 3), StartTeeOff);
				new GuiOneShotTextAni(GuiManager.Instance.Canvas, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2047", true), string.Empty, new Color32(134, 250, 12, 0), 3000, null);
				Singleton<EffectSoundManager>.Instance.PlayOneShot("Finishhole");
			}
			else if (Singleton<PvpMatchMgr>.Instance.IsDownDormie())
			{
				UIManager.Instance.CreateUIAni(GuiManager.Instance.Canvas, "TinyAni/downdormie", AnchorPresets.TopLeft, new Vector2((float)(Screen.width / 2) - 430f * GuiControl.SCALE, Screen.height / 3), StartTeeOff);
				new GuiOneShotTextAni(GuiManager.Instance.Canvas, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2048", true), string.Empty, new Color32(byte.MaxValue, 167, 53, 0), 3000, null);
				Singleton<EffectSoundManager>.Instance.PlayOneShot("Finishhole");
			}
			else if (Singleton<RoomManager>.Instance.IsGambleMatchMode() && IsMyPlayer())
			{
				ShowSkinsStartRewardInfo();
			}
			else
			{
				StartTeeOff();
			}
		}
		else
		{
			StartTeeOff();
		}
	}

	/// <summary>
	/// Under long-putting and near-pin rules the turn starts without any banner, whatever the shot
	/// count.
	/// </summary>
	public void DoTeeOffLongPuttingAndNearPinGameRule()
	{
		if (m_nShotCount == 1)
		{
			StartTeeOff();
		}
		else
		{
			StartTeeOff();
		}
	}

	public void ConcedeEndCheck()
	{
		CPlayer otherPlayerByloginId = CPlayerManager.GetOtherPlayerByloginId(m_sPlayerName);
		// The flag is set when this player hasn't holed out, the other player has, and the other's
		// count is at most this player's count. For example, 4 < 3 + 1 fails, but 4 < 4 + 1 sets
		// it.
		if (!IsHoleOut() && otherPlayerByloginId.IsHoleOut() && otherPlayerByloginId.GetShotCount() < GetShotCount() + 1)
		{
			mConcedeEnd = true;
		}
	}

	public void SetState(PLAYERSTATE state)
	{
		// The previous state is stored first so the state cases below can react to where the
		// player came from, for example returning from PS_POWER.
		m_ePrevPlayerState = m_ePlayerState;
		m_ePlayerState = state;
		m_fPlayerStateTime = 0f;
		m_nPlayerStateCount = 0;
		// This relies on the enum order: every state declared before PS_NEXTSHOT clears the
		// concede-end flag.
		if (state < PLAYERSTATE.PS_NEXTSHOT)
		{
			mConcedeEnd = false;
		}
		if (m_bMyPlayer)
		{
			Singleton<LogManager>.Instance.Log("MyPlayerState : " + GetPlayerName() + ", " + state);
		}
		else if (m_bActive)
		{
			Singleton<LogManager>.Instance.Log("CurPlayerState : " + GetPlayerName() + ", " + state);
		}
		// All visual and camera work below runs only for the active player. Inactive players just
		// get the state stored and, for PS_WAIT, the hole-out call.
		if (m_bActive)
		{
			// Leaving shot calculation turns off the ball trail and glow and restores full
			// opacity, whatever state comes next.
			if (m_ePrevPlayerState == PLAYERSTATE.PS_SHOTCALCULATE)
			{
				m_CBall.EnableTrailRenderer(false);
				m_CBall.EnableGlowRenderer(false);
				SetTransparency(1f);
			}
			switch (state)
			{
			case PLAYERSTATE.PS_INIT:
				CameraManager.Instance.ChangeState("InitCamera");
				Target.Instance.Enable(false);
				EnableShadowRender(true);
				break;
			case PLAYERSTATE.PS_INTRO:
				if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
				{
					new GuiOneShotAni(GuiManager.Instance.Canvas, "TinyAni/change", new Vector2(Screen.width / 2, Screen.height / 2), null);
				}
				CameraManager.Instance.ChangeState("IntroCamera");
				break;
			case PLAYERSTATE.PS_STANDBY:
				CameraManager.Instance.ChangeState("FixedCamera");
				break;
			case PLAYERSTATE.PS_TEEOFF:
				CameraManager.Instance.ChangeState("FixedCamera");
				if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
				{
					DoTeeOffLongPuttingAndNearPinGameRule();
				}
				else
				{
					DoTeeOffOtherGameRules();
				}
				break;
			case PLAYERSTATE.PS_AIM:
				if (UI_ShotInfo.Instance != null)
				{
					UI_ShotInfo.Instance.SetPos();
				}
				UIManager.Instance.Pop<UI_ResultPoint>();
				if (CameraManager.Instance.IsFixedCam())
				{
					CameraManager.Instance.CurrentCam.Restart();
				}
				else
				{
					CameraManager.Instance.ChangeState("FixedCamera");
				}
				// The aiming target is hidden when a putter is selected.
				Target.Instance.Enable(m_eClubGroup != eEQ_CLUB_TYPE.EQ_PUTTER);
				EnableShadowRender(true);
				if (Singleton<TutorialManager>.Instance.IsTutorialPlaying())
				{
					m_eTutorialState = TUTORIALSTATE.TS_NONE;
				}
				// In single games, cancelling back from the power gauge hides the simulated ball
				// unless the putting guide is in use.
				if (m_bMyPlayer && m_ePrevPlayerState == PLAYERSTATE.PS_POWER && Singleton<RoomManager>.Instance.IsSingleGame() && !IsUsePuttingGuide())
				{
					CSimBall.Instance.Enable(false);
				}
				// Returning from the power or accuracy gauge resumes the paused animation if gauge
				// drawing captured the screen. Any other route into aiming plays the stand
				// animation.
				if (m_bMyPlayer && (m_ePrevPlayerState == PLAYERSTATE.PS_POWER || m_ePrevPlayerState == PLAYERSTATE.PS_ACCURACY))
				{
					if (CEngine.Instance.m_nDrawingTypeOnGauge > 0)
					{
						float distXZ = CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetHolePos(), m_sBallSourcePosition);
						// The flag is shown only when the ball lies more than 5 units from the
						// hole on the XZ plane.
						CTerrain.Instance().SetFlagEnable(5f < distXZ);
						CEngine.Instance.EndScreenCapture();
						ResumeCurAnimation();
					}
				}
				else
				{
					PlayStandAnimation();
				}
				// Swing time starts from the gauge's start blank time rather than zero.
				m_fSwingTime = m_CGauge.GetBarGaugeStartBlankTime();
				m_CGauge.ResetTime();
				m_CGauge.EnablePowerGauge(m_bMyPlayer);
				if (m_bMyPlayer)
				{
					GuiManager.Instance.Canvas.PadTryChangeFocus(m_pSceneMainGame.m_pMainUI.m_sShotButton.m_CUI_ShotButtonClickArea);
				}
				ShowShotGuide(true);
				break;
			case PLAYERSTATE.PS_POWER:
				ShowShotGuide(false);
				if (m_bMyPlayer)
				{
					Singleton<EffectSoundManager>.Instance.PlayOneShot("BarGauge");
				}
				m_bUpSwing = true;
				break;
			case PLAYERSTATE.PS_ACCURACY:
				if (m_bMyPlayer)
				{
					Singleton<EffectSoundManager>.Instance.PlayOneShot("BarGauge");
				}
				break;
			case PLAYERSTATE.PS_SHOT:
				// A replayed shot skips the simulation stop, the sound, the screen-capture end and
				// the impact-time update, and only plays the swing.
				if (!m_bShotReplaying)
				{
					if (m_bAutoPutt)
					{
						CameraManager.Instance.ChangeState("AutoPuttCamera");
					}
					CSimBall.Instance.StopSimulation();
					CSimBallGuide.Instance.StopSimulation();
					if (m_bMyPlayer)
					{
						Singleton<EffectSoundManager>.Instance.PlayOneShot("BarGauge");
					}
					if (0 < CEngine.Instance.m_nDrawingTypeOnGauge)
					{
						float distXZ2 = CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetHolePos(), m_sBallSourcePosition);
						CTerrain.Instance().SetFlagEnable(5f < distXZ2);
						CEngine.Instance.EndScreenCapture();
						ResumeCurAnimation();
					}
					// The swing time is passed to the gauge and then zeroed, so PS_SHOTCALCULATE
					// later passes whatever m_fSwingTime holds by then.
					m_CGauge.SetImpactTime(m_fSwingTime);
					m_fSwingTime = 0f;
				}
				m_bUpSwing = true;
				PlaySwingAnimation();
				break;
			case PLAYERSTATE.PS_SHOTCALCULATE:
				if ((object)Singleton<ParabolaDrawingUtil>.Instance != null)
				{
					Singleton<ParabolaDrawingUtil>.Instance.ClearPos();
				}
				if (UI_TeeShotTimer.Instance != null)
				{
					UI_TeeShotTimer.Instance.Destroy(false);
				}
				if (Singleton<FreeRoundingMgr>.Instance.IsNewVer() && UI_NewFreeRoundingIngame.Instance != null)
				{
					UI_NewFreeRoundingIngame.Instance.SetLastSetting();
				}
				IMPACTZONE impactZone = GetImpactZone();
				if (!m_bShotTimeJump)
				{
					PlayShotSound();
				}
				// Putter strokes get no terrain, impact or skill effect. For other clubs the
				// ball's terrain takes priority over the impact zone when the hit effect is
				// chosen.
				if (m_eClubGroup != eEQ_CLUB_TYPE.EQ_PUTTER)
				{
					if (m_eBallTerrainGroup == TERRAINGROUP.TG_GREEN)
					{
						Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_HIT_GREEN);
					}
					else if (m_eBallTerrainGroup == TERRAINGROUP.TG_BUNKER)
					{
						Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_HIT_SAND);
					}
					else if (m_eBallTerrainGroup == TERRAINGROUP.TG_WATER || m_eBallTerrainGroup == TERRAINGROUP.TG_OB)
					{
						Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_HIT_WATER);
					}
					else if (impactZone == IMPACTZONE.IZ_SWITCHHITTING)
					{
						// A switch hit shows the perfect-shot circle only when
						// m_bUsePerfectShotEffect is set, otherwise the error effect.
						Singleton<CEffectManager>.Instance.Play(m_bUsePerfectShotEffect ? INGAMEEFFECT.IGE_IMPACTCIRCLE : INGAMEEFFECT.IGE_IMPACT_ERROR);
					}
					else if (impactZone == IMPACTZONE.IZ_HITAGAIN)
					{
						Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_IMPACT_ERROR);
					}
					if (IsSkillUse())
					{
						switch (GetCurSkillInfo().m_eSkillType)
						{
						case SKILLTYPE.SKILLTYPE_ON:
							Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_IMPACT_ON);
							break;
						case SKILLTYPE.SKILLTYPE_UNDER:
							Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_IMPACT_UNDER);
							break;
						case SKILLTYPE.SKILLTYPE_DOUBLE:
							Singleton<CEffectManager>.Instance.Play(INGAMEEFFECT.IGE_IMPACT_SUPERGOLF);
							break;
						}
					}
				}
				m_CGauge.SetImpactTime(m_fSwingTime);
				Target.Instance.Enable(false);
				m_CGauge.EnablePowerGauge(false);
				m_pSceneMainGame.EnablePuttingGrid(false);
				// Impact text is skipped for putts, replays and time jumps, and for switch hits
				// unless m_bUsePerfectShotText is set.
				if (!IsPutting() && !m_bShotReplaying && !m_bShotTimeJump && (impactZone != IMPACTZONE.IZ_SWITCHHITTING || m_bUsePerfectShotText))
				{
					JudgeEffectCreator.PlayShotImpactText(impactZone);
				}
				// The shot camera takes over only when nothing else drives the view: no auto putt,
				// no replay and no shot direction set.
				if (!m_bAutoPutt && !m_bShotReplaying && m_eShotDirection == SHOTDIRECTION.SD_NONE)
				{
					CameraManager.Instance.ChangeState("ShotCamera");
				}
				if (IsTShot() && !IsPutting())
				{
					// On a tee shot the tee pin is knocked along the flattened, normalised
					// direction from the ball to the target.
					CTerrain.Instance().ShotTeePin(CUtilPlugin.Instance.GetVectorXZ(m_sTargetPosition - m_sBallSourcePosition).normalized);
				}
				if (!IsPutting())
				{
					m_CBall.EnableTrailRenderer(true);
					m_CBall.EnableGlowRenderer(true);
				}
				if (!IsPutting())
				{
					// The swing animation slows to 0.66 of the swing speed ratio, so a ratio of
					// 1.5 gives a speed of 0.99.
					m_sPlayerObject.GetComponent<Animation>()[m_sCurAnimationName].speed = m_fSwingSpeedRatio * 0.66f;
				}
				Singleton<NpcTalkManager>.Instance.RemoveCurTalkUI();
				break;
			case PLAYERSTATE.PS_NEXTSHOT:
				if (!Singleton<RoomManager>.Instance.IsMultiGame() && IsMyPlayer())
				{
					// m_iMuligunStartIdx is reset to 0 in StartTeeOff, so this snapshot starts
					// from the first recorded ball position and stores the track up to
					// m_nBallTraceOffset.
					MuligunRecordInfo muligunRecordInfo = new MuligunRecordInfo(CPhysics.Instance.m_sBallPosRecord[m_iMuligunStartIdx], CTerrain.Instance().m_fCurWindAngle, CTerrain.Instance().m_fCurWindSpeed, m_fGamePointThisHole, Singleton<GameHistoryManager>.Instance.m_sHoleRecords[CTerrain.Instance().GetHoleNumber() - 1], Singleton<GameHistoryManager>.Instance.m_sGameRecord);
					muligunRecordInfo.SetShotInfo(CPhysics.Instance.m_CShotInfo);
					muligunRecordInfo.fPower = CGauge.Instance.GetPowerPercent();
					muligunRecordInfo.iIron = CPhysics.Instance.m_CShotInfo.m_eShotClubType;
					muligunRecordInfo.SetTrack(CPhysics.Instance.m_sBallPosRecord, 0, CPhysics.Instance.m_nBallTraceOffset);
					m_LastestMuligunInfo = muligunRecordInfo;
					m_lstMuligunRecords.Add(muligunRecordInfo);
				}
				SetShotRecordAndDirection();
				// The result-point popup appears only for the local player in plain solo play.
				// PvP, gamble, tutorial, intro, free-rounding and long-putting or near-pin games
				// skip it.
				if (!IsMyPlayer() || Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode() || Singleton<TutorialManager>.Instance.IsTutorialPlaying() || Singleton<IntroTutorialMgr>.Instance.IsIntroMode() || Singleton<RoomManager>.Instance.IsFreeRounding() || Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
				{
					break;
				}
				UIManager.Instance.Push<UI_ResultPoint>("ResultPoint/ResultPoint", false, false);
				UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, false);
				break;
			case PLAYERSTATE.PS_HOLEIN:
			case PLAYERSTATE.PS_DOUBLEPAR:
			case PLAYERSTATE.PS_HOLEOUT:
				SetShotRecordAndDirection();
				break;
			case PLAYERSTATE.PS_WAIT:
				break;
			case PLAYERSTATE.PS_CEREMONY:
				SetTransparency(1f);
				PlayCeremony();
				break;
			case PLAYERSTATE.PS_CEREMONYEND:
				(CSceneMgr.Instance.CurrentScene as SceneMainGame).AfterCeremony();
				break;
			case PLAYERSTATE.PS_FINISH:
				break;
			case PLAYERSTATE.PS_SHOTSTOP:
				if (CameraManager.Instance.IsFixedCam())
				{
					CameraManager.Instance.CurrentCam.Restart();
				}
				else
				{
					CameraManager.Instance.ChangeState("FixedCamera");
				}
				// Shot stop resets the camera and then writes PS_AIM straight into the state
				// field, so none of the PS_AIM setup above runs.
				m_ePlayerState = PLAYERSTATE.PS_AIM;
				break;
			}
		}
		// PS_WAIT marks the hole out for every player, active or not.
		if (state == PLAYERSTATE.PS_WAIT)
		{
			SetHoleOut();
		}
	}

	public void PlayJudge(bool nicerecovery, TERRAINTYPE nextttype, bool niceapproach, bool niceon, bool ongreen, float remainholedistxz)
	{
		// Long-putting and near-pin games get no result text or sound here.
		if (!Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
		{
			JudgeEffectCreator.PlayShotResultText(nextttype, niceapproach, niceon, ongreen, remainholedistxz);
			m_eVoiceState = VOICESTATE.VS_INIT;
			// The checks are exclusive and run in order: nice approach, nice on, nice recovery,
			// then on green.
			if (niceapproach)
			{
				Singleton<EffectSoundManager>.Instance.PlayOneShot("Applause_good");
				// Distance bands: up to 2 plays the perfect-approach voice, over 2 up to 10 a
				// random nice-approach voice, and over 10 only the applause.
				if (2f < remainholedistxz && remainholedistxz <= 10f)
				{
					Singleton<EffectSoundManager>.Instance.PlayOneShotRandom("ES_NiceApproach_");
				}
				else if (remainholedistxz <= 2f)
				{
					Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_PerfectApproach");
				}
			}
			else if (niceon)
			{
				Singleton<EffectSoundManager>.Instance.PlayOneShot("Applause_good");
				Singleton<EffectSoundManager>.Instance.PlayOneShotRandom("ES_NiceOn_");
			}
			else if (nicerecovery)
			{
				Singleton<EffectSoundManager>.Instance.PlayOneShot("Applause_normal");
			}
			else if (ongreen)
			{
				Singleton<EffectSoundManager>.Instance.PlayOneShotRandom("ES_OnGreen_");
			}
		}
	}
}
