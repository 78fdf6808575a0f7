/*
 * Turns a shot into ball physics and then scores where the ball stopped. StartAutoShot sets the
 * club, the target, a perfect impact zone and a power value, then calls RunPhysics. RunPhysics
 * reads the gauge, skill and lie, asks CPhysics.RunSimulate for launch values, changes them for
 * timing error, slope, terrain and miss type, and passes them to CPhysics.StartPhysics. After the
 * ball stops, SetShotRecordAndDirection compares the stored lie with the stop terrain and picks
 * the camera state, result text and reserved animations. For the local player it also updates the
 * GameHistoryManager hole and game records, the per-turn point list and achievement progress, then
 * saves.
 */
using gs;
using UnityEngine;

public partial class CPlayer : CPlayerBase
{
    /// <summary>
    /// Works out the shot result from the previous lie (m_eBallTerrainType) and the stop terrain,
    /// then runs one presentation branch and, for the local player only, updates statistics and
    /// points. It reads the shot count as it stands when called, so par-relative checks use that
    /// count.
    /// </summary>
    public void SetShotRecordAndDirection()
	{
		TERRAINTYPE nPrevBallTerrainType = this.m_eBallTerrainType;
		// The local player's stop terrain comes from the live physics shot info; any other
		// player's comes from m_CLastShotInfo.
		TERRAINTYPE nCurBallTerrainType = (!this.m_bMyPlayer) ? this.m_CLastShotInfo.m_eShotStopTerrainType : CPhysics.Instance.m_CShotInfo.m_eShotStopTerrainType;
		int parNumber = CTerrain.Instance().GetParNumber();
		// All three hole-out flags test the same PS_HOLEIN state, so isHoleOut equals that single
		// test.
		bool isConceding = this.m_ePlayerState == PLAYERSTATE.PS_HOLEIN;
		bool isHoleInAlbatross = this.m_ePlayerState == PLAYERSTATE.PS_HOLEIN;
		bool isHoleInOne = this.m_ePlayerState == PLAYERSTATE.PS_HOLEIN;
		bool isHoleOut = isConceding || isHoleInAlbatross || isHoleInOne;
		// holeDist is where the ball lies now relative to the hole, from physics; distXZ is the
		// horizontal distance from the shot's start to the hole.
		float holeDist = CPhysics.Instance.GetCurHoleDistXZ();
		float distXZ = CUtilPlugin.Instance.GetDistXZ(this.m_sBallSourcePosition, this.m_pTerrain.GetHolePos());
		// On a holed shot the carry is taken as start-to-hole; otherwise it is
		// start-to-current-ball, both measured on the XZ plane.
		float shotDist = (!isConceding) ? CUtilPlugin.Instance.GetDistXZ(this.m_sBallSourcePosition, this.GetBallPos()) : distXZ;
		bool wasOnPlayArea = nPrevBallTerrainType == TERRAINTYPE.TT_FAIRWAY || nPrevBallTerrainType == TERRAINTYPE.TT_SEMIROUGH || nPrevBallTerrainType == TERRAINTYPE.TT_CARA || nPrevBallTerrainType == TERRAINTYPE.TT_CARA;
		bool isOnPlayArea = nCurBallTerrainType == TERRAINTYPE.TT_FAIRWAY || nCurBallTerrainType == TERRAINTYPE.TT_SEMIROUGH || nCurBallTerrainType == TERRAINTYPE.TT_CARA || nCurBallTerrainType == TERRAINTYPE.TT_CARA;
		bool isOB = CTerrain.Instance().IsOBTerrainType(nCurBallTerrainType);
		bool isOBWater = CTerrain.Instance().IsOBWaterTerrainType(nCurBallTerrainType);
		// A water hazard is a water-type OB terrain that IsOBTerrainType does not also report as
		// plain OB.
		bool isWaterHazard = isOBWater && !isOB;
		bool wasOnFairway = nPrevBallTerrainType == TERRAINTYPE.TT_FAIRWAY;
		bool isOnFairway = nCurBallTerrainType == TERRAINTYPE.TT_FAIRWAY;
		bool isOnGreenRough = nCurBallTerrainType == TERRAINTYPE.TT_CARA;
		// isNewlyOn holds only when the ball moves onto TT_FAIRWAY from a different terrain, so
		// shots played from TT_FAIRWAY never count again.
		bool isNewlyOn = isOnFairway && !wasOnFairway;
		// Example: third shot on a par 4, ending 7 units from the hole after newly reaching
		// TT_FAIRWAY, gives 3 <= 4 and 7 <= 10, so it is an approach.
		bool isApproach = isNewlyOn && this.m_nShotCount <= parNumber && holeDist <= 10f;
		// Example: on a par 4 only shots 1 and 2 satisfy shot count <= 2.
		bool isParOn = isNewlyOn && this.GetShotCount() <= parNumber - 2;
		bool isPlayAreaOn = !wasOnPlayArea && isOnPlayArea;
		// Holed shots are split by club group: putter gives isPutIn, any other club from off
		// TT_FAIRWAY gives isChipIn.
		bool isChipIn = isConceding && this.m_eClubGroup != NetMessage.eEQ_CLUB_TYPE.PUTTER && !wasOnFairway;
		bool isPutIn = isConceding && this.m_eClubGroup == NetMessage.eEQ_CLUB_TYPE.PUTTER;

		// Only the first matching branch of this chain runs; the last branch covers every shot
		// that is not holed and not a fixed loss.
		if (isHoleInOne)
		{
			// The opponent is looked up by this player's name and is null-checked in this branch
			// before use.
			CPlayer otherPlayer = CPlayerManager.GetOtherPlayerByloginId(this.GetPlayerName());
			// Whether this player is the local one decides which result code and screen offset are
			// shown.
			if (this.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
			{
				JudgeEffectCreator.PlayHoleResultText(100, -178f * GuiControl.SCALE);
			}
			else
			{
				JudgeEffectCreator.PlayHoleResultText(101, 0f);
			}
			// ReservedAni only records the animation to play later; nothing is played here.
			this.ReservedAni = PLAYERANIMATION.PA_CEREMONY_WIN;
			if (otherPlayer != null)
			{
				otherPlayer.ReservedAni = PLAYERANIMATION.PA_PVP_LOSEARM;
			}
			CameraManager.Instance.ChangeState("HoleInCamera");
		}
		else if (isConceding)
		{
			// With both PvP players holed out, shot counts are compared; equal counts fall to the
			// last branch, which gives both players PA_HOLE_PAR and code 102.
			if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && Singleton<PvpMatchMgr>.Instance.IsOtherPlayerHoleOut(this))
			{
				CPlayer otherPlayer = CPlayerManager.GetOtherPlayerByloginId(this.GetPlayerName());
				int otherShotCount = otherPlayer.GetShotCount();
				int myShotCount = this.GetShotCount();
				Debug.Log(string.Format("JudgeEffect   : shotcount1 : {0}   shotcount2 : {1}", otherShotCount, myShotCount));
				if (otherShotCount > myShotCount)
				{
					if (this.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
					{
						JudgeEffectCreator.PlayHoleResultText(101, 0f);
					}
					else
					{
						JudgeEffectCreator.PlayHoleResultText(100, -178f * GuiControl.SCALE);
					}
					this.ReservedAni = PLAYERANIMATION.PA_PVP_LOSEARM;
					otherPlayer.ReservedAni = PLAYERANIMATION.PA_CEREMONY_WIN;
				}
				else if (otherShotCount < myShotCount)
				{
					if (this.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
					{
						JudgeEffectCreator.PlayHoleResultText(100, -178f * GuiControl.SCALE);
					}
					else
					{
						JudgeEffectCreator.PlayHoleResultText(101, 0f);
					}
					this.ReservedAni = PLAYERANIMATION.PA_CEREMONY_WIN;
					otherPlayer.ReservedAni = PLAYERANIMATION.PA_PVP_LOSEARM;
				}
				else
				{
					JudgeEffectCreator.PlayHoleResultText(102, -166f * GuiControl.SCALE);
					this.ReservedAni = PLAYERANIMATION.PA_HOLE_PAR;
					otherPlayer.ReservedAni = PLAYERANIMATION.PA_HOLE_PAR;
				}
				CameraManager.Instance.ChangeState("HoleInCamera");
			}
			else if (Singleton<RoomManager>.Instance.IsGambleMatchMode() && Singleton<GambleMatchManager>.Instance.IsOtherPlayerHoleOut(this))
			{
				CPlayer otherPlayer = CPlayerManager.GetOtherPlayerByloginId(this.GetPlayerName());
				int otherShotCount = otherPlayer.GetShotCount();
				int myShotCount = this.GetShotCount();
				if (otherShotCount > myShotCount)
				{
					if (this.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
					{
						JudgeEffectCreator.PlayHoleResultText(101, 0f);
					}
					else
					{
						JudgeEffectCreator.PlayHoleResultText(100, -178f * GuiControl.SCALE);
					}
					this.ReservedAni = PLAYERANIMATION.PA_PVP_LOSEARM;
					otherPlayer.ReservedAni = PLAYERANIMATION.PA_CEREMONY_WIN;
				}
				else if (otherShotCount < myShotCount)
				{
					if (this.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
					{
						JudgeEffectCreator.PlayHoleResultText(100, -178f * GuiControl.SCALE);
					}
					else
					{
						JudgeEffectCreator.PlayHoleResultText(101, 0f);
					}
					this.ReservedAni = PLAYERANIMATION.PA_CEREMONY_WIN;
					otherPlayer.ReservedAni = PLAYERANIMATION.PA_PVP_LOSEARM;
				}
				else
				{
					JudgeEffectCreator.PlayHoleResultText(102, -166f * GuiControl.SCALE);
					this.ReservedAni = PLAYERANIMATION.PA_HOLE_PAR;
					otherPlayer.ReservedAni = PLAYERANIMATION.PA_HOLE_PAR;
				}
				CameraManager.Instance.ChangeState("HoleInCamera");
			}
			else if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
			{
				CameraManager.Instance.ChangeState("HoleInCamera");
				UIManager.Instance.Push<SpecialGameRuleResult>("Custom_Match/Custom_longputting/Custom_long_small_result", false, false);
			}
			else
			{
				CameraManager.Instance.ChangeState("HoleInCamera");
				// A fixed PvP or gamble result overrides the par-relative text here.
				if ((Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && Singleton<PvpMatchMgr>.Instance.IsFixedWin(this)) || (Singleton<RoomManager>.Instance.IsGambleMatchMode() && Singleton<GambleMatchManager>.Instance.IsFixedWin(this)))
				{
					if (this.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
					{
						JudgeEffectCreator.PlayHoleResultText(101, 0f);
					}
					else
					{
						JudgeEffectCreator.PlayHoleResultText(100, -178f * GuiControl.SCALE);
					}
					this.ReservedAni = PLAYERANIMATION.PA_PVP_LOSEARM;
					CPlayer otherPlayer = CPlayerManager.GetOtherPlayerByloginId(this.GetPlayerName());
					otherPlayer.ReservedAni = PLAYERANIMATION.PA_CEREMONY_WIN;
				}
				else
				{
					// A one-shot hole passes -4; other counts pass strokes minus par, e.g. 3 shots
					// on a par 4 gives -1.
					if (this.m_nShotCount == 1)
					{
						JudgeEffectCreator.PlayHoleResultText(-4, 0f);
					}
					else
					{
						JudgeEffectCreator.PlayHoleResultText(this.m_nShotCount - parNumber, 0f);
					}
					Singleton<NpcTalkManager>.Instance.SetCurrentNpcTalk(NpcTalkData.eTALK_TYPE.TALK_HOLEOUT);
				}
			}
		}
		else if (isHoleInAlbatross)
		{
			CameraManager.Instance.ChangeState("HoleInCamera");
			// This branch shows strokes minus par unless a long-putting or near-pin rule is
			// active.
			if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
			{
				UIManager.Instance.Push<SpecialGameRuleResult>("Custom_Match/Custom_longputting/Custom_long_small_result", false, false);
			}
			else
			{
				JudgeEffectCreator.PlayHoleResultText(this.m_nShotCount - parNumber, 0f);
			}
		}
		else if ((Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && Singleton<PvpMatchMgr>.Instance.IsFixedLose(this)) || (Singleton<RoomManager>.Instance.IsGambleMatchMode() && Singleton<GambleMatchManager>.Instance.IsFixedLose(this)))
		{
			// A fixed PvP or gamble loss on a shot that was not holed still switches to the
			// hole-in camera and shows the result text.
			CameraManager.Instance.ChangeState("HoleInCamera");
			if (this.GetPlayerName() == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
			{
				JudgeEffectCreator.PlayHoleResultText(100, -178f * GuiControl.SCALE);
			}
			else
			{
				JudgeEffectCreator.PlayHoleResultText(101, 0f);
			}
		}
		else
		{
			// The hole counts as visible when it is less than 90 degrees from the camera's
			// horizontal look direction and its screen x lies in the middle 90% of the width, e.g.
			// 50 to 950 pixels on a 1000-pixel screen.
			Vector3 holePos = CTerrain.Instance().GetHolePos();
			Vector2 holeScreenPos = UnityEngine.Camera.main.WorldToScreenPoint(holePos);
			Vector3 lookVectorXZ = CUtilPlugin.Instance.GetVectorXZ(CameraManager.Instance.GetLookVector());
			Vector3 lookDir = lookVectorXZ.normalized;
			Vector3 holeDir = CUtilPlugin.Instance.GetVectorXZ(holePos - CameraManager.Instance.GetPos()).normalized;
			float lookAngle = Vector3.Angle(lookDir, holeDir);
			bool isHoleVisible = lookAngle < 90f && holeScreenPos.x > (float)UnityEngine.Screen.width * 0.05f && holeScreenPos.x < (float)UnityEngine.Screen.width * 0.95f;
			// The camera moves to ShotEndCamera only when the ball is not in water-type terrain
			// and the hole is not visible; otherwise the current camera stays.
			if (!isOBWater && !isHoleVisible)
			{
				CameraManager.Instance.ChangeState("ShotEndCamera");
			}
			// PlayJudge gets every shot that is neither holed nor a fixed loss, whatever the
			// camera decision.
			this.PlayJudge(isPlayAreaOn, nCurBallTerrainType, isApproach, isParOn, isNewlyOn, holeDist);
		}
		if (Singleton<RoomManager>.Instance.IsFreeRounding())
		{
			this.ShowShotResultPopup();
		}
		// Both flags are overwritten for every shot, so a shot that does not hole out clears them.
		this.m_pointCalculate = isHoleOut;
		this.m_holeout = isHoleOut;
		if (isHoleOut && this.m_bMyPlayer)
		{
			Singleton<ItemEffectManager>.Instance.ExecuteEffect(NetMessage.eITEM_EFFECT_TYPE._31);
		}
		// Outside free rounding, the local player's equipped use items refresh on a hole-out or an
		// OB.
		if (!Singleton<RoomManager>.Instance.IsFreeRounding() && this.m_bMyPlayer && (isHoleOut || isOB))
		{
			this.RefreshEquippedUseItem();
		}
		// A mulligan record is marked IsGreen when the shot was played from TT_FAIRWAY.
		if (this.m_bMyPlayer && wasOnFairway && Singleton<GameHistoryManager>.Instance.m_kUseItemRecord != null && Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse != null)
		{
			Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.IsGreen = true;
		}
		if (this.m_bMyPlayer)
		{
			// Hole numbers are reduced by 1 to index m_sHoleRecords.
			int holeIndex = CTerrain.Instance().GetHoleNumber() - 1;
			// The first-shot flag is tracked only on par 4 and longer, counting a play-area
			// landing or a hole-out.
			if (this.m_nShotCount == 1 && parNumber >= 4)
			{
				if (isOnPlayArea || isConceding)
				{
					Singleton<GameHistoryManager>.Instance.m_sHoleRecords[holeIndex].m_bFairwayOn = true;
				}
			}
			// Example: on a par 5, landing on TT_FAIRWAY or holing out within 3 shots sets
			// m_bGreenOn.
			if (this.m_nShotCount <= parNumber - 2 && (isOnFairway || isConceding))
			{
				Singleton<GameHistoryManager>.Instance.m_sHoleRecords[holeIndex].m_bGreenOn = true;
			}
			if (this.IsPutting())
			{
				Singleton<GameHistoryManager>.Instance.m_sHoleRecords[holeIndex].m_nPuttingCount++;
			}
			// The bunker count uses the lie the shot was played from, not where it stopped.
			if (nPrevBallTerrainType == TERRAINTYPE.TT_BUNKER)
			{
				Singleton<GameHistoryManager>.Instance.m_sHoleRecords[holeIndex].m_nBunkerShotCount++;
			}
			if (isOB)
			{
				Singleton<GameHistoryManager>.Instance.m_sHoleRecords[holeIndex].m_nPenaltyStrokeCount++;
			}
			if (isNewlyOn)
			{
				// Remaining distance is stored only on the shot that newly reaches TT_FAIRWAY.
				Singleton<GameHistoryManager>.Instance.m_sHoleRecords[holeIndex].m_fOnGreenRemainDist = holeDist;
			}
			int curCourseAndHoleData = CTerrain.Instance().GetCourseIndex();
			IMPACTZONE impactZone = this.GetImpactZone();
			// Impact-zone counters and points skip shots from TT_FAIRWAY, putts, OB and water
			// hazards.
			if (!wasOnFairway && !this.IsPutting() && !isOB && !isWaterHazard)
			{
				if (impactZone == IMPACTZONE.IZ_PERFECT)
				{
					Singleton<GameHistoryManager>.Instance.m_sGameRecord.perfectShotCnt++;
					// When item effect _41 is active, the matching double counter is also
					// increased.
					if (this.GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE._41) > 0)
					{
						Singleton<GameHistoryManager>.Instance.m_sGameRecord.perfectShotDoubleCnt++;
					}
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.PERFECTSHOT));
				}
				else if (impactZone == IMPACTZONE.IZ_NICE)
				{
					Singleton<GameHistoryManager>.Instance.m_sGameRecord.niceShotCnt++;
					if (this.GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE._41) > 0)
					{
						Singleton<GameHistoryManager>.Instance.m_sGameRecord.niceShotDoubleCnt++;
					}
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.NICESHOT));
				}
				else if (impactZone == IMPACTZONE.IZ_GOOD)
				{
					Singleton<GameHistoryManager>.Instance.m_sGameRecord.goodShotCnt++;
					if (this.GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE._41) > 0)
					{
						Singleton<GameHistoryManager>.Instance.m_sGameRecord.goodShotDoubleCnt++;
					}
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.GOODSHOT));
				}
			}
			// Only an exact 100 percent gauge reading on a non-putt counts as a power shot.
			if (this.m_CGauge.GetPowerPercent() == 100f && !this.IsPutting())
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.powerShotCnt++;
				this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.POWERSHOT));
			}
			// Only one of these outcomes is recorded per shot; a water hazard also increases
			// obShotCnt but gives a WATER point.
			if (isOB)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.obShotCnt++;
				this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.OB));
			}
			else if (isWaterHazard)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.obShotCnt++;
				this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.WATER));
			}
			else if (isOnGreenRough)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.fairwayCnt++;
				this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.FAIRWAY));
			}
			else if (isNewlyOn)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.onGreenCnt++;
				this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.GREEN));
			}
			// Since isApproach already needs holeDist <= 10, the bands cover it fully: 7 goes to
			// approach5Cnt, 3 to approach3Cnt, 1.5 to approach1Cnt, all worth NICEAPPROACH.
			if (isApproach)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.approachCnt++;
				if (holeDist > 5f && holeDist <= 10f)
				{
					Singleton<GameHistoryManager>.Instance.m_sGameRecord.approach5Cnt++;
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.NICEAPPROACH));
				}
				else if (holeDist > 2f && holeDist <= 5f)
				{
					Singleton<GameHistoryManager>.Instance.m_sGameRecord.approach3Cnt++;
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.NICEAPPROACH));
				}
				else if (holeDist <= 2f)
				{
					Singleton<GameHistoryManager>.Instance.m_sGameRecord.approach1Cnt++;
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.NICEAPPROACH));
				}
			}
			// Score-type points are given only outside PvP and gamble matches; e.g. 2 shots on a
			// par 5 gives -3 and ALBATROSS, and scores over par add nothing.
			if (isConceding && !Singleton<PvpMatchMgr>.Instance.IsPvpMatch() && !Singleton<RoomManager>.Instance.IsGambleMatchMode())
			{
				if (this.m_nShotCount == 1)
				{
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.HOLEINONE));
				}
				else if (this.m_nShotCount - parNumber == -3)
				{
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.ALBATROSS));
				}
				else if (this.m_nShotCount - parNumber == -2)
				{
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.EAGLE));
				}
				else if (this.m_nShotCount - parNumber == -1)
				{
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.BIRDIE));
				}
				else if (this.m_nShotCount - parNumber == 0)
				{
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.PAR));
				}
			}
			if (!wasOnFairway && isChipIn)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.chipinCnt++;
				this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.CHIPIN));
			}
			// Long-putt bands on the holed putt's carry: 8 counts in longPutting5Cnt, 12 in
			// longPutting12Cnt.
			if (isPutIn && shotDist > 5f)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.longPuttingCnt++;
				if (shotDist > 5f && shotDist <= 10f)
				{
					Singleton<GameHistoryManager>.Instance.m_sGameRecord.longPutting5Cnt++;
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.LONGPUTTING));
				}
				else if (shotDist > 10f)
				{
					Singleton<GameHistoryManager>.Instance.m_sGameRecord.longPutting12Cnt++;
					this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.LONGPUTTING));
				}
			}
			// m_passhole is cleared on every local-player shot, whether or not the point was
			// given.
			if (this.m_passhole && !isConceding)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.passholeCnt++;
				this.m_sGamePointThisTurn.Add(new CGamePoint(curCourseAndHoleData, GPSHOTRESULTTYPE.PASSHOLE));
				this.m_passhole = false;
			}
			else
			{
				this.m_passhole = false;
			}
			// HoleDistancePutting is reset each shot and keeps a value only after a holed putt.
			Singleton<GameHistoryManager>.Instance.m_sGameRecord.HoleDistancePutting = 0f;
			// maxDistanceDriving takes the carry of any shot, putts included.
			Singleton<GameHistoryManager>.Instance.m_sGameRecord.maxDistanceDriving = System.Math.Max(shotDist, Singleton<GameHistoryManager>.Instance.m_sGameRecord.maxDistanceDriving);
			if (isChipIn)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.maxDistanceChipIn = System.Math.Max(shotDist, Singleton<GameHistoryManager>.Instance.m_sGameRecord.maxDistanceChipIn);
			}
			else if (isPutIn)
			{
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.maxDistancePutting = System.Math.Max(shotDist, Singleton<GameHistoryManager>.Instance.m_sGameRecord.maxDistancePutting);
				Singleton<GameHistoryManager>.Instance.m_sGameRecord.HoleDistancePutting = shotDist;
			}
			// Achievement progress gets distances truncated to whole numbers, e.g. 7.9 becomes 7.
			if (!wasOnFairway && isChipIn)
			{
				Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eChipin, (int)shotDist, true, false);
			}
			if (isPutIn && isConceding)
			{
				Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.ePutting, (int)shotDist, true, false);
			}
			if (isNewlyOn)
			{
				Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eNearpin, (int)holeDist, true, false);
			}
			// A continued replay shot skips one local save and clears its flag, so the next shot
			// saves again.
			if (!this.mIsContinueReplayShot)
			{
				Singleton<GameHistoryManager>.Instance.SaveLocalGameHistory();
			}
			else
			{
				this.mIsContinueReplayShot = false;
			}
		}
	}

	/// <summary>
	/// Shows the free-rounding shot info only when the in-game main UI exists and both the
	/// after-shot info and parabola options are enabled.
	/// </summary>
	public void ShowShotResultPopup()
	{
		if (UI_InGameMain.Instance != null && Singleton<FreeRoundingMgr>.Instance.m_bShotAfterShotInfo && Singleton<FreeRounding>.Instance.m_bFreeRoundingParabolaActive)
		{
			if (Singleton<ParabolaDrawingUtil>.Instance != null)
			{
				Singleton<ParabolaDrawingUtil>.Instance.SetPos();
			}
			// The trace is recalculated first so both view target distances take the new
			// mResultDist before the UI is built.
			Singleton<ParabolaDrawingUtil>.Instance.mTraceInfo.Cal();
			Singleton<ParabolaDrawingUtil>.Instance.mResultTopViewTargetDistance = Singleton<ParabolaDrawingUtil>.Instance.mTraceInfo.mResultDist;
			Singleton<ParabolaDrawingUtil>.Instance.mResultSideViewTargetDistance = Singleton<ParabolaDrawingUtil>.Instance.mTraceInfo.mResultDist;
			new UI_FreeRoundingShotInfo(UI_InGameMain.Instance, CPlayerManager.CurPlayerInstance().IsPutting());
		}
	}

    /// <summary>
    /// Builds launch values for the current shot and starts ball physics; a positive _power
    /// replaces the gauge power percent.
    /// </summary>
    public void RunPhysics(float _power = 0f)
	{
        // Reseeding Unity's random generator with 1 on every call makes each random draw below
        // follow the same sequence for each shot.
        UnityEngine.Random.InitState(1);
		CLUBTYPE curClub = this.m_eClubType;
		NetMessage.eEQ_CLUB_TYPE clubGroup = CUtil.Instance.GetClubGroup(curClub);
		bool isPutting = this.IsPutting();
		float addedSideSpin = 0f;
		float addedClubAngle = 0f;
		float addedAttackAngle = 0f;
		float ignoredResult = 0f;
		float verticalAngle = 0f;
		float horizontalAngle = 0f;
		float ballSpeed = 0f;
		float sideSpin = 0f;
		float backSpin = 0f;
		float clubDist = this.GetClubDist();
		// The unscaled club distance is kept to pass to RunSimulate next to the scaled shotDist.
		float baseClubDist = clubDist;
		float powerPercent = this.m_CGauge.GetPowerPercent();
		if (_power > 0f)
		{
			powerPercent = _power;
		}
		// The power ratio has a floor of 0.1: gauge 80 on a 200-unit club gives 160; gauge 5 still
		// gives 20.
		float powerRatio = Mathf.Max(0.1f, powerPercent * 0.01f);
		float shotDist = clubDist * powerRatio;
		float directionOffset = 0f;
		float sideSpinOffset = 0f;
		IMPACTZONE impactZone = this.m_CGauge.GetImpactZone();
		bool fDotRun = this.IsSkillUse();
		CSkill skillInfo = (!fDotRun) ? null : this.GetCurSkillInfo();
		CSkillLevel skillLevelInfo = (!fDotRun) ? null : this.GetCurSkillLevelInfo();
		gs.SKILL enumSkill = (!fDotRun) ? gs.SKILL.SKILL_COUNT : skillInfo.m_eSkill;
		BALLEXTRASTATE ballExtraState = this.GetBallExtraState();
		if (fDotRun)
		{
			addedSideSpin = skillLevelInfo.m_fAddedSSpin;
			addedClubAngle = skillLevelInfo.m_fAddedClubAngle;
			addedAttackAngle = skillLevelInfo.m_fAddedAttackAngle;
			// A skill can fail only on a non-putt, when the skill allows failure and the impact
			// zone's enum value is above IZ_GOOD.
			this.m_bSkillFail = (!isPutting && skillInfo.m_bCanFail && impactZone > IMPACTZONE.IZ_GOOD);
			if (this.m_bSkillFail)
			{
				// On failure the distance moves randomly by up to plus or minus m_fFailDistRatio
				// of itself, never below 0.1.
				shotDist = Mathf.Max(0.1f, shotDist + shotDist * UnityEngine.Random.Range(skillLevelInfo.m_fFailDistRatio * -1f, skillLevelInfo.m_fFailDistRatio));
			}
		}

		float impactZoneRatio = this.m_CGauge.GetImpactZoneRatio();
		float impactTimeDiff = this.m_CGauge.GetImpactTime() - this.m_CGauge.GetBarGaugeImpactTime();
		// Impact before the bar gauge's impact time counts as early; the sign of this flag sets
		// the direction of every timing error below.
		bool isEarly = impactTimeDiff < 0f;
		if (!isPutting)
		{
			// A control shot needs a club enum value of 12 or more and power at or below 99
			// percent.
			bool isControlShot = 12 <= (int)curClub && powerPercent <= 99f;
			float controlZoneRadius = this.m_CGauge.GetControlZoneRadius();
			// Example: control radius 20 on a 200-unit club gives 20 * 0.5 / 200 = 0.05, and
			// missAngle atan(0.1), about 5.7 degrees.
			float controlZoneRatio = controlZoneRadius * 0.5f / clubDist;
			float circleRatio = controlZoneRatio * CShotScript.Instance.m_CShotSetData.m_fCircle * 0.01f;
			float perfectRatio = CShotScript.Instance.m_CShotSetData.m_fPerfectShot * 0.01f;
			float missAngle = Mathf.Atan(((!isControlShot) ? controlZoneRatio : circleRatio) * 2f) * CConst.R2D;
			float randomScale = UnityEngine.Random.Range(0f, 1f);
			float horizontalError = 0f;
			float distanceError = 0f;
			float maxDistRatio = this.m_CGauge.GetMaxDistPercent(impactZone) * 0.01f;
			float minDistRatio = this.m_CGauge.GetMinDistPercent(impactZone) * 0.01f;
			// Interpolates between zone limits: impactZoneRatio 0 gives the max ratio, 1 the min;
			// with min 0.9, max 1.0 and ratio 0.5 it gives 0.95.
			float distRatio = impactZoneRatio * minDistRatio + (1f - impactZoneRatio) * maxDistRatio;
			switch (impactZone)
			{
			case IMPACTZONE.IZ_PERFECT:
			{
				// A perfect hit draws a random point in a disc of radius perfectRatio; its cosine
				// part bends direction and its sine part changes distance.
				float randomAngle = UnityEngine.Random.Range(0f, 360f);
				horizontalError = Mathf.Cos(randomAngle * CConst.D2R) * randomScale * perfectRatio;
				distanceError = Mathf.Sin(randomAngle * CConst.D2R) * randomScale * perfectRatio;
				shotDist *= distRatio + distanceError;
				directionOffset = Mathf.Atan(horizontalError) * CConst.R2D;
				if (clubGroup == NetMessage.eEQ_CLUB_TYPE.DRIVER || clubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_WOODS)
				{
					// Drivers and woods turn the horizontal error into extra side spin at 4000 per
					// unit.
					addedSideSpin += horizontalError * 4000f;
				}
				break;
			}
			case IMPACTZONE.IZ_NICE:
			case IMPACTZONE.IZ_GOOD:
			{
				// Remaps the ratio so a nice hit spans 0 to 0.5 and a good hit 0.5 to 1, e.g. a
				// good ratio of 0.4 becomes 0.7.
				if (impactZone == IMPACTZONE.IZ_NICE)
				{
					impactZoneRatio *= 0.5f;
				}
				else
				{
					impactZoneRatio = 0.5f + impactZoneRatio * 0.5f;
				}
				float abilityAccurateShotPercent = this.GetAbilityAccurateShotPercent();
				float accurateRange = 0.001f;
				// An accurate roll, made with the ability percent as its chance, shrinks the
				// random error to within plus or minus 0.001.
				bool isAccurate = UnityEngine.Random.Range(0f, 100f) < abilityAccurateShotPercent;
				// Control shots put the timing error on distance and the random error on
				// direction; other shots do the reverse.
				if (isControlShot)
				{
					horizontalError = ((!isAccurate) ? (Mathf.Sin(impactZoneRatio * 180f * CConst.D2R) * randomScale * circleRatio) : UnityEngine.Random.Range(-accurateRange, accurateRange));
					distanceError = ((!isEarly) ? -1f : 1f) * impactZoneRatio * controlZoneRatio * 2f;
				}
				else
				{
					horizontalError = ((!isEarly) ? -1f : 1f) * impactZoneRatio * controlZoneRatio * 2f;
					distanceError = ((!isAccurate) ? (Mathf.Sin(impactZoneRatio * 180f * CConst.D2R) * randomScale * circleRatio) : UnityEngine.Random.Range(-accurateRange, accurateRange));
				}
				shotDist *= distRatio + distanceError;
				directionOffset = Mathf.Atan(horizontalError) * CConst.R2D;
				if (clubGroup == NetMessage.eEQ_CLUB_TYPE.DRIVER || clubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_WOODS)
				{
					addedSideSpin += horizontalError * 4000f;
				}
				break;
			}
			case IMPACTZONE.IZ_MISS:
				shotDist *= distRatio;
				// A miss goes off line by missAngle plus a share of the normal-shot angle set by
				// the zone ratio; early goes positive, late negative.
				directionOffset = ((!isEarly) ? -1f : 1f) * (missAngle + impactZoneRatio * CShotScript.Instance.m_CShotSetData.m_fNormalShot_Angle);
				addedSideSpin *= 0.7f;
				break;
			case IMPACTZONE.IZ_SUPERMISS:
				shotDist *= distRatio;
				directionOffset = ((!isEarly) ? -1f : 1f) * (missAngle + CShotScript.Instance.m_CShotSetData.m_fNormalShot_Angle);
				// Super-miss side spin takes the opposite sign to the direction offset and grows
				// with the zone ratio.
				sideSpinOffset = ((!isEarly) ? 1f : -1f) * impactZoneRatio * CConst.GAUGEZONE_MISSZONE_MAXSSPIN;
				addedSideSpin *= 0.7f;
				break;
			}
		}
		// RunSimulate fills the launch angles, speed and spins; its first out value is not used
		// afterwards.
		CPhysics.Instance.RunSimulate(false, 0f, shotDist, baseClubDist, curClub, Vector3.up, fDotRun, skillInfo, addedSideSpin, addedClubAngle, addedAttackAngle, out ignoredResult, out verticalAngle, out horizontalAngle, out ballSpeed, out backSpin, out sideSpin);
		if (!isPutting)
		{
			// Front-back slope raises or lowers launch; left-right slope is subtracted from
			// horizontal angle before the timing offset is added.
			verticalAngle += CGauge.Instance.GetSlopeFB() * CConst.SHOT_FBLIE_EFFECT;
			horizontalAngle -= CGauge.Instance.GetSlopeLR() * CConst.SHOT_LRLIE_EFFECT;
			horizontalAngle += directionOffset;
			sideSpin += sideSpinOffset;
			if (fDotRun && this.m_bSkillFail)
			{
				sideSpin += sideSpin * UnityEngine.Random.Range(skillLevelInfo.m_fFailSpinRatio * -1f, skillLevelInfo.m_fFailSpinRatio);
				verticalAngle += UnityEngine.Random.Range(skillLevelInfo.m_fFailYAngle * -1f, skillLevelInfo.m_fFailYAngle);
			}
			// Spin factor by lie: semirough 0.8 unless preferred lie or rough-shot skill, bunker
			// 0.7 unless rough-shot skill, magic wall 0.7, other lies 1.
			float terrainFactor = 1f;
			TERRAINGROUP ballTerrainGroup = this.GetBallTerrainGroup();
			if (ballTerrainGroup != TERRAINGROUP.TG_SEMIROUGH)
			{
				if (ballTerrainGroup != TERRAINGROUP.TG_BUNKER)
				{
					if (ballTerrainGroup == TERRAINGROUP.TG_MAGICWALL)
					{
						if (fDotRun && enumSkill == gs.SKILL.SKILL_MAGICWALL)
						{
							// With the magic-wall skill the factor rises with level, e.g. level 3
							// of max 5 gives 0.7 + 2/4 * 0.2 = 0.8.
							terrainFactor = 0.7f + (float)(skillLevelInfo.m_nSkillLevel - 1) / (float)(skillInfo.m_nSkillMaxLevel - 1) * 0.2f;
						}
						else
						{
							terrainFactor = 0.7f;
						}
					}
				}
				else if (!fDotRun || enumSkill != gs.SKILL.SKILL_ROUGHSHOT)
				{
					terrainFactor = 0.7f;
				}
				else
				{
					terrainFactor = 1f;
				}
			}
			else if (ballExtraState == BALLEXTRASTATE.BES_PREFERREDLIE || (fDotRun && enumSkill == gs.SKILL.SKILL_ROUGHSHOT))
			{
				terrainFactor = 1f;
			}
			else
			{
				terrainFactor = 0.8f;
			}
			backSpin *= terrainFactor;
			sideSpin *= terrainFactor;
			// A late super miss is always a jump ball; an early one is picked from a 0 to 99 roll,
			// with drivers and woods splitting 40/30/30 over shank, topping and duff and other
			// clubs 20/30/30/20 over shank, heel shot, topping and duff.
			if (impactZone == IMPACTZONE.IZ_SUPERMISS)
			{
				int missRoll = UnityEngine.Random.Range(0, 100);
				MISSSHOT missshot = MISSSHOT.MISSSHOT_JUMPBALL;
				if (isEarly)
				{
					if (clubGroup == NetMessage.eEQ_CLUB_TYPE.DRIVER || clubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_WOODS)
					{
						if (missRoll < 40)
						{
							missshot = MISSSHOT.MISSSHOT_SHANK;
						}
						else if (missRoll < 70)
						{
							missshot = MISSSHOT.MISSSHOT_TOPPING;
						}
						else
						{
							missshot = MISSSHOT.MISSSHOT_DUFF;
						}
					}
					else if (missRoll < 20)
					{
						missshot = MISSSHOT.MISSSHOT_SHANK;
					}
					else if (missRoll < 50)
					{
						missshot = MISSSHOT.MISSSHOT_HEELSHOT;
					}
					else if (missRoll < 80)
					{
						missshot = MISSSHOT.MISSSHOT_TOPPING;
					}
					else
					{
						missshot = MISSSHOT.MISSSHOT_DUFF;
					}
				}
				// Each miss type replaces or scales angles, speed and spins after the terrain
				// factor, so these values are final.
				switch (missshot)
				{
				case MISSSHOT.MISSSHOT_SHANK:
					horizontalAngle += UnityEngine.Random.Range(-10f, 10f);
					verticalAngle += 10f;
					ballSpeed *= 0.25f;
					sideSpin = 0f;
					backSpin = 0f;
					break;
				case MISSSHOT.MISSSHOT_HEELSHOT:
					horizontalAngle -= 70f;
					verticalAngle = 1f;
					ballSpeed *= 0.25f;
					sideSpin = CConst.GAUGEZONE_MISSZONE_MAXSSPIN * 0.5f;
					backSpin = 0f;
					break;
				case MISSSHOT.MISSSHOT_DUFF:
					horizontalAngle -= UnityEngine.Random.Range(0f, 10f);
					verticalAngle = 85f;
					ballSpeed *= 0.25f;
					sideSpin = 0f;
					backSpin *= 0.5f;
					break;
				case MISSSHOT.MISSSHOT_JUMPBALL:
					horizontalAngle += UnityEngine.Random.Range(-5f, 5f);
					verticalAngle = 1f;
					ballSpeed *= 0.3f;
					sideSpin = 0f;
					// A jump ball keeps half the back spin with its sign reversed.
					backSpin *= -0.5f;
					break;
				case MISSSHOT.MISSSHOT_TOPPING:
					horizontalAngle -= 30f;
					verticalAngle *= 0.5f;
					ballSpeed *= 0.5f;
					sideSpin = CConst.GAUGEZONE_MISSZONE_MAXSSPIN * 0.25f;
					backSpin = 0f;
					break;
				}
			}
		}
		// The skill state passed is 0 with no skill, 1 for a used skill that did not fail and 2
		// for a failed one.
		CPhysics.Instance.StartPhysics(this.m_sTargetPosition, verticalAngle, horizontalAngle, ballSpeed, backSpin, sideSpin, curClub, impactZone, (!this.IsSkillUse()) ? 0 : ((!this.m_bSkillFail) ? 1 : 2), this.GetCurSkill(), true);
		if (this.m_bMyPlayer)
		{
			// For the local player the double-point flag follows item effect _41, then the shot
			// info is kept and the game saved.
			Singleton<GameHistoryManager>.Instance.mTempCurItemInfo = 0;
			Singleton<GameHistoryManager>.Instance.mTempCurItemInfoNew = 0;
			if (this.GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE._41) > 0)
			{
				CPhysics.Instance.m_CShotInfo.m_isDoublePoint = true;
			}
			else
			{
				CPhysics.Instance.m_CShotInfo.m_isDoublePoint = false;
			}
			Singleton<GameHistoryManager>.Instance.mTempCurShotInfo = CPhysics.Instance.m_CShotInfo;
			Singleton<SaveManager>.Instance.SaveGame(true);
		}
	}

	/// <summary>
	/// Plays a scripted shot at a ground point with a given club and power, recording it in both
	/// shot lists first.
	/// </summary>
	public void StartAutoShot(float x, float z, float power, CLUBTYPE clubtype)
	{
        UI_ShotInfo.mShotList.Add(new AutoShotInfo(x, z, power, clubtype));
        ParabolaDrawingUtil.mShotList.Add(new AutoShotInfo(x, z, power, clubtype));

		this.SetClub(clubtype);
        // The target is placed at the terrain height of the given X/Z point.
        float terrainHeight = CTerrain.Instance().GetTerrainHeight(new Vector3(x, 0f, z));
		Vector3 position = new Vector3(x, terrainHeight, z);
		Target.Instance.SetPosition(position, true);
		// The swing time and gauge impact time are set to the bar gauge impact time and the zone
		// to perfect before RunPhysics reads the gauge.
		this.m_fSwingTime = this.m_CGauge.GetBarGaugeImpactTime();
		CGauge.Instance.SetImpactTime(this.m_fSwingTime);
		CGauge.Instance.SetImpactZone(IMPACTZONE.IZ_PERFECT);
		this.ResetSkill(false);
		this.RunPhysics(power);
		// A fixed camera already in use is restarted; otherwise the camera state switches to
		// FixedCamera.
		if (CameraManager.Instance.IsFixedCam())
		{
			CameraManager.Instance.CurrentCam.Restart();
		}
		else
		{
			CameraManager.Instance.ChangeState("FixedCamera");
		}
		// The player enters PS_SHOT only after physics has been started.
		this.SetState(PLAYERSTATE.PS_SHOT);
	}
}
