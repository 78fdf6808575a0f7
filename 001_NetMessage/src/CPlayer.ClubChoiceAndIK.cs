/*
 * Handles a golf player's club choice, ball placement and stance. SetClubUp and SetClubDown step
 * through the club enum, skipping skill-gated clubs the player lacks, and pass the result to
 * SetClub. SetClub applies a club only when IsAbleClub and, for the player's own quarter-view
 * camera, the terrain check allow it, then refreshes the target, putting aids, transparency and
 * gauge. SetPosition places the ball and player, flags tee shots and water or treetop lies, and
 * sets m_sBallSourcePosition. That field is read by the club-distance, target and IK code, so
 * SetPosition has to run before those calls. RefreshTargetDirection poses the player through
 * SetPlayerIK, turns them toward m_sTargetPosition, shades them from raycasts toward the main
 * light, and then updates the shadow.
 */
using UnityEngine;
using gs;
using System;
using System.Linq;
using NetMessage;
using DG.Tweening;

public partial class CPlayer : CPlayerBase
{
    /// <summary>
    /// Touches only materials that are keys in m_sPlayerShaderDictionary, whose values hold the
    /// shader restored when transparency returns to exactly 1.0.
    /// </summary>
    private void SetTransparencyRenderer(Renderer renderer, float transparency)
    {
        if (renderer != null)
        {
            for (int i = 0; i < renderer.materials.Length; ++i)
            {
                if (m_sPlayerShaderDictionary.ContainsKey(renderer.materials[i]))
                {
                    Shader shader = m_pTransparentShader;
                    float usetransparency = transparency;
                    // Materials whose name contains this marker use the alternate transparent
                    // shader, and their alpha is scaled by 0.4. For example, a requested 0.1
                    // becomes 0.04.
                    if (transparency != 1.0f && renderer.materials[i].name.Contains("C06M02PA"))
                    {
                        shader = m_pTransparentShaderMohican;
                        usetransparency *= 0.4f;
                    }

                    // The shader is reassigned only when it differs. Below 1.0 it becomes the
                    // transparent shader, and at 1.0 the recorded original shader comes back.
                    if (transparency != 1.0f && renderer.materials[i].shader != shader)
                    {
                        renderer.materials[i].shader = shader;
                    }
                    else if (transparency == 1.0f && renderer.materials[i].shader != m_sPlayerShaderDictionary[renderer.materials[i]])
                    {
                        renderer.materials[i].shader = m_sPlayerShaderDictionary[renderer.materials[i]];
                    }

                    // Only alpha is replaced and RGB is kept, and only for materials that expose
                    // _Color.
                    if (renderer.materials[i].HasProperty("_Color"))
                    {
                        renderer.materials[i].color = new Color(renderer.materials[i].color.r, 
                            renderer.materials[i].color.g, renderer.materials[i].color.b, usetransparency);
                    }
                }
            }
        }
    }

    public bool SetClubUp()
    {
        // Moves toward lower enum values, one step at a time. The step becomes 2 when the next
        // club up is SW, 3I or 5W and the player lacks that club's master skill. For example, from
        // the club just after CT_5W without SKILL_UTMASTER, the result is CT_5W - 1.
        int shift = 1;

        if (m_eClubType - 1 == CLUBTYPE.CT_SW)
        {
            bool haveSkill = false;
            haveSkill = IsSkillAblePlayer(SKILL.SKILL_SWMASTER, 1);
            if (!haveSkill)
            {
                shift = 2;
            }
        }
        else if (m_eClubType - 1 == CLUBTYPE.CT_3I)
        {
            bool haveSkill = false;
            haveSkill = IsSkillAblePlayer(SKILL.SKILL_IMASTER, 1);
            if (!haveSkill)
            {
                shift = 2;
            }
        }
        else if (m_eClubType - 1 == CLUBTYPE.CT_5W)
        {
            bool haveSkill = false;
            haveSkill = IsSkillAblePlayer(SKILL.SKILL_UTMASTER, 1);
            if (!haveSkill)
            {
                shift = 2;
            }
        }

        CLUBTYPE clubtype = (CLUBTYPE)(m_eClubType - shift);

        // The club is computed before this guard, but it is applied only when input is allowed,
        // the current club is not already CT_1W, and no ball simulation is running.
        if (IsAllowInput() && m_eClubType != CLUBTYPE.CT_1W && !m_CSimBall.IsSimulating())
        {
            if (SetClub(clubtype))
            {
                if(IsMyPlayer())
                    ShowShotGuide(true);
                Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_Club_Ch");
                return true;
            }
            else
            {
                // SetClub refused the club. A driver refused off the tee fails silently. Any other
                // refusal shows a notice: the skill-restriction text with skill and club names
                // while a skill is active, otherwise a generic text.
                if (!IsTShot() && clubtype == CLUBTYPE.CT_1W) { return false; }
                else
                {
                    if (IsSkillUse())
                    {
                        string skillname = CSkillInfo.Instance.GetLocalizedSkillName(m_eCurSkill);
                        string clubname = CConst.CLUBTYPESHORTSTRING[(int)clubtype];
                        m_pUIGameMain.ShowNotice(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_529"), skillname, Singleton<LocalizedMgr>.Instance.GetLocalText(clubname, true)));
                    }
                    else
                    {
                        m_pUIGameMain.ShowNotice(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_544"));
                    }
                }
            }
        }
        // Reached when the guard blocks the change or SetClub refuses it.
        return false;
    }

    public bool SetClubDown()
    {
        // Mirror of SetClubUp, moving toward higher enum values with the same skill-based double
        // step.
        int shift = 1;

        if (m_eClubType + 1 == CLUBTYPE.CT_SW)
        {
            bool haveSkill = false;
            haveSkill = IsSkillAblePlayer(SKILL.SKILL_SWMASTER, 1);
            if (!haveSkill)
            {
                shift = 2;
            }
        }
        else if (m_eClubType + 1 == CLUBTYPE.CT_3I)
        {
            bool haveSkill = false;
            haveSkill = IsSkillAblePlayer(SKILL.SKILL_IMASTER, 1);
            if (!haveSkill)
            {
                shift = 2;
            }
        }
        else if (m_eClubType + 1 == CLUBTYPE.CT_5W)
        {
            bool haveSkill = false;
            haveSkill = IsSkillAblePlayer(SKILL.SKILL_UTMASTER, 1);
            if (!haveSkill)
            {
                shift = 2;
            }
        }

        CLUBTYPE clubtype = (CLUBTYPE)(m_eClubType + shift);

        // CT_SP is the upper end, so no change is tried from it.
        if (IsAllowInput() && m_eClubType != CLUBTYPE.CT_SP && !m_CSimBall.IsSimulating())
        {
            if (SetClub(clubtype))
            {
                if (IsMyPlayer())
                    ShowShotGuide(true);
                Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_Club_Ch");
                return true;
            }
            else
            {
                // Unlike SetClubUp, a refused CT_1W returns false whether or not this is a tee
                // shot, and no generic notice appears when no skill is active.
                if (clubtype == CLUBTYPE.CT_1W) { return false; }
                else
                {
                    if (IsSkillUse())
                    {
                        string skillname = CSkillInfo.Instance.GetLocalizedSkillName(m_eCurSkill);
                        string clubname = CConst.CLUBTYPESHORTSTRING[(int)clubtype];
                        m_pUIGameMain.ShowNotice(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_529"), skillname, Singleton<LocalizedMgr>.Instance.GetLocalText(clubname, true)));
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Searches on the assumption that lower enum values carry longer GetClubDist values. If the
    /// pin lies beyond the current club's range, it looks among longer clubs. Otherwise it looks
    /// among shorter ones for the shortest available club that still reaches the pin.
    /// </summary>
    public CLUBTYPE GetClubAtPinPosition(Vector3 pinpos)
    {
        Vector3 pos = GetBallPos();

        float pindist = CUtilPlugin.Instance.GetDistXZ(pos, pinpos);
        float clubdist = GetClubDist();
        CLUBTYPE curclubtype = GetClubType();
        CLUBTYPE proclubtype = curclubtype;

        if (pindist > clubdist)
        {
            // topclubtype becomes the first available club counting from CT_1W, stopping at the
            // current club at the latest.
            CLUBTYPE topclubtype = CLUBTYPE.CT_1W;
            while (!IsAbleClub(topclubtype) && topclubtype < curclubtype) { topclubtype++; }

            // If even topclubtype cannot reach, it is returned as the longest choice. Otherwise
            // the loop walks from just above the current club toward topclubtype and stops at the
            // first available club that reaches.
            if (GetClubDist(topclubtype) >= pindist)
            {
                proclubtype = curclubtype - 1;

                while (proclubtype >= topclubtype)
                {
                    if (GetClubDist(proclubtype) >= pindist && IsAbleClub(proclubtype))
                    {
                        break;
                    }

                    proclubtype--;
                }
            }
            else
            {
                proclubtype = topclubtype;
            }
        }
        else
        {
            // Starts at CT_SW and moves up to the first available club, no further than the
            // current one. It then walks toward the current club and stops at the first available
            // club whose distance covers the pin. Example: with the pin at 120 and the current
            // club reaching 150, the first available club from SW upward that reaches 120 wins. If
            // none does, the current club is kept.
            CLUBTYPE bottomclubtype = CLUBTYPE.CT_SW;

            while (!IsAbleClub(bottomclubtype) && bottomclubtype > curclubtype)
            {
                bottomclubtype -= 1;
            }

            proclubtype = bottomclubtype;

            while (proclubtype > curclubtype)
            {
                if (GetClubDist(proclubtype) >= pindist && IsAbleClub(proclubtype))
                {
                    break;
                }

                proclubtype--;
            }
        }

        return proclubtype;
    }

    public CLUBTYPE ChooseProperClub(bool byonlydistance)
    {
        // The distance compared against club ranges is the XZ distance from the ball to the hole.
        float dist = CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetHolePos(), m_sBallSourcePosition);
        float tshotdist = CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetTShotPos(GetTeeNumber()), m_sBallSourcePosition);
        bool isandistance = m_eBallTerrainType == TERRAINTYPE.TT_GREEN;
        // A bunker ball within 0.1 of this hole's tee position counts as a sand tee shot.
        bool issandtshot = m_eBallTerrainType == TERRAINTYPE.TT_BUNKER && tshotdist < 0.1f;
        CLUBTYPE initclubtype;
        CLUBTYPE maxclubtype;

        // Picks the enum range to scan. byonlydistance scans 1W..SP, a sand tee shot 1W..SW, and
        // the green LP..SP. Any other lie starts at 5W when it is allowed, or else at 1W on the
        // first shot of the new version, or at 3W, and ends at SW.
        if (byonlydistance)
        {
            initclubtype = CLUBTYPE.CT_1W;
            maxclubtype = CLUBTYPE.CT_SP;
        }
        else if (issandtshot)
        {
            initclubtype = CLUBTYPE.CT_1W;
            maxclubtype = CLUBTYPE.CT_SW;
        }
        else if (isandistance)
        {
            initclubtype = CLUBTYPE.CT_LP;
            maxclubtype = CLUBTYPE.CT_SP;
        }
        else
        {
            if (IsAbleClub(CLUBTYPE.CT_5W))
            {
                initclubtype = CLUBTYPE.CT_5W;
            }
            else
            {
                if (FreeRoundingMgr.Instance.IsNewVer() && GetShotCount() == 1)
                    initclubtype = CLUBTYPE.CT_1W;
                else
                    initclubtype = CLUBTYPE.CT_3W;
            }
            maxclubtype = CLUBTYPE.CT_SW;
        }

        int i;
        CLUBTYPE retclubtype = initclubtype;
        // Keeps the last available club that still reaches dist, and stops at the first club in
        // range, available or not, that falls short. Example: distances 160, 150, 145, 130 with
        // dist 140 give the 145 club. If the first club already falls short, initclubtype is
        // returned unchanged.
        for (i = (int)initclubtype; i <= (int)maxclubtype; i++)
        {
            if (IsAbleClub((CLUBTYPE)i) && GetClubDist((CLUBTYPE)i) >= dist)
            {
                retclubtype = (CLUBTYPE)i;
            }

            if (GetClubDist((CLUBTYPE)i) < dist)
            {
                break;
            }
        }

        return retclubtype;
    }

	/// <summary>
	/// Returns false as soon as any rule bars the club; clubs outside every rule are allowed.
	/// </summary>
	public bool IsAbleClub(CLUBTYPE clubtype)
	{
		float tshotdist = CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetTShotPos(GetTeeNumber()), m_sBallSourcePosition);
		bool isandistance = m_eBallTerrainType == TERRAINTYPE.TT_GREEN;
		bool istshot = m_bIsTShot;

		// Old version: the driver is allowed only on the first shot or from the tee.
		if (!FreeRoundingMgr.Instance.IsNewVer())
		{
			if (GetShotCount() != 1 && !istshot)
			{
				if (clubtype == CLUBTYPE.CT_1W)
				{
					return false;
				}
			}
		}

		// New version: the driver is allowed only on the start terrain.
		if (FreeRoundingMgr.Instance.IsNewVer())
		{
			if (!FreeRoundingMgr.Instance.IsStartTerrain())
			{
				if (clubtype == CLUBTYPE.CT_1W)
				{
					return false;
				}
			}
		}

		// New version: the three putters LP, MP and SP are barred on the start terrain.
		if (FreeRoundingMgr.Instance.IsNewVer())
		{
			if (FreeRoundingMgr.Instance.IsStartTerrain())
			{
				if (clubtype == CLUBTYPE.CT_LP || clubtype == CLUBTYPE.CT_MP || clubtype == CLUBTYPE.CT_SP)
				{
					return false;
				}
			}
		}

		// An active skill can restrict its own club set.
		if (IsSkillUse() && !IsSkillAbleClub(GetCurSkill(), clubtype))
		{
			return false;
		}

		// SW, 3I and 5W each require their master skill; the result is returned here without
		// further checks.
		if (clubtype == CLUBTYPE.CT_SW)
		{
			bool haveSkill = false;
			haveSkill = IsSkillAblePlayer(gs.SKILL.SKILL_SWMASTER, 1);
			return haveSkill;
		}
		else if (clubtype == CLUBTYPE.CT_3I)
		{
			bool haveSkill = false;
			haveSkill = IsSkillAblePlayer(gs.SKILL.SKILL_IMASTER, 1);
			return haveSkill;
		}
		else if (clubtype == CLUBTYPE.CT_5W)
		{
			bool haveSkill = false;
			haveSkill = IsSkillAblePlayer(gs.SKILL.SKILL_UTMASTER, 1);
			return haveSkill;
		}

		return true;
	}

    public bool SetClub(CLUBTYPE clubtype)
    {
        // In NEAR_PIN, any club past CT_SW is clamped to CT_SW before it is validated.
        if(RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN)
        {
            if (clubtype > CLUBTYPE.CT_SW)
                clubtype = CLUBTYPE.CT_SW;
        }

        if (!IsAbleClub(clubtype))
        {
            return false;
        }

        // Only for the player's own quarter-view camera, the aim point is moved to the new club's
        // distance along the current aim direction. The club is refused when no terrain exists
        // there.
        if (m_bMyPlayer && CameraManager.Instance.IsQuarterViewCam())
        {
            Vector3 dir = CUtilPlugin.Instance.GetVectorXZ(Target.Instance.GetFullDistPosition() - m_sBallSourcePosition).normalized;
            Vector3 newtargetpos = m_sBallSourcePosition + dir * GetClubDist(clubtype);
            
            if (!CTerrain.Instance().IsTerrainExist(newtargetpos))
            {
                return false;
            }
        }

        // In putting mode or LONG_PUTTING, the club is raised to at least CT_LP. This happens
        // after IsAbleClub, so the raised value is not checked again.
        if (FreeRoundingMgr.Instance.mMode == FreeRoundingMgr.FreeRoundingMode.PUTTING_MODE
            || RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
        {
            if (clubtype < CLUBTYPE.CT_LP)
            {
                clubtype = CLUBTYPE.CT_LP;
            }
        }

        m_eClubType = clubtype;
        m_eClubGroup = CUtil.Instance.GetClubGroup(clubtype);

        // Visual refresh happens only for the active player. The target marker is hidden for the
        // putter group, transparency drops to 0.1 for the player's own manual putting, and the
        // left-hand club object for the group appears only once resources are loaded.
        if (m_bActive)
        {
            Target.Instance.Enable(m_bMyPlayer && m_eClubGroup != eEQ_CLUB_TYPE.EQ_PUTTER);
            m_pSceneMainGame.EnablePuttingGrid(IsPuttingGridOn());
            CPuttingLine.Instance.Enable(m_bMyPlayer && IsPutting());
            SetTransparency(m_bMyPlayer && IsPutting() && !IsAutoPutting() ? 0.1f : 1.0f);
            HideAllClubs();
            if (m_bResourceLoaded)
            {
                m_pClubObjectLeft[(int)GetClubGroup()].SetActiveRecursively(true);
            }
            PlayStandAnimation();
            // Re-snaps the target to the new club's distance. The gauge timing is then reset,
            // because it depends on the club and camera.
            SetTargetPosition(Target.Instance.GetFullDistPosition(), !CameraManager.Instance.IsObserverMode());
            m_fSwingTime = m_CGauge.GetBarGaugeStartBlankTime();
            m_CGauge.ResetTime();
            if (CameraManager.Instance.IsFixedCam())
            {
                m_CGauge.SetImpactGaugeArea();
            }
            m_CGauge.SetImpactZoneTime();
        }

        // Runs even for inactive players, so the hole percentage follows every accepted club
        // change.
        SetHolePercent();

        return true;
    }

    /// <summary>
    /// Puts the player into the PVP result pose: visible but not active, with no clubs and no
    /// shadow. It loads resources first when they are missing.
    /// </summary>
    public void StartPVPResult(Transform postransform)
    {
        SetState(PLAYERSTATE.PS_PVPRESULT);

        if (!m_bResourceLoaded)
        {
            LoadOrUnloadResource(true);
        }

        EnableShadowRender(false);

        m_sPlayerObject.active = true;
        m_bActive = false;
        HideAllClubs();

        NetMessage.eHOLE_RESULT gameresult = Singleton<PVPLobbyManager>.Instance.GetLastGameResult();
        if (gameresult == NetMessage.eHOLE_RESULT.DRAW)
        {
            m_eLastPvpResult = NetMessage.eHOLE_RESULT.DRAW;
        }
        else
        {
            // The lobby's last result is read from the local player's side. For the other player
            // it is inverted, so a local LOSE makes the opponent a WINNER. DRAW is kept for both.
            bool iswinner = m_bMyPlayer ? gameresult == NetMessage.eHOLE_RESULT.WINNER : gameresult == NetMessage.eHOLE_RESULT.LOSE;
            m_eLastPvpResult = iswinner ? NetMessage.eHOLE_RESULT.WINNER : NetMessage.eHOLE_RESULT.LOSE;
        }

        // The loss arm animation plays on LOSE, and the win ceremony plays otherwise, DRAW
        // included. The loop starts at a random time, so players in the result scene do not move
        // in step.
        string animationname = GetAnimationName(m_eLastPvpResult == NetMessage.eHOLE_RESULT.LOSE ? PLAYERANIMATION.PA_PVP_LOSEARM : PLAYERANIMATION.PA_CEREMONY_WIN);
        m_sPlayerObject.GetComponent<Animation>().Play(animationname);
        m_sPlayerObject.GetComponent<Animation>()[animationname].speed = 1.0f;
        m_sPlayerObject.GetComponent<Animation>()[animationname].wrapMode = WrapMode.Loop;
        m_sPlayerObject.GetComponent<Animation>()[animationname].time = UnityEngine.Random.Range(0.0f, m_sPlayerObject.GetComponent<Animation>()[animationname].length);
        // Random delay of 0.5 to 2.0 seconds before the next animation.
        m_fNextAnimationTime = UnityEngine.Random.Range(0.5f, 2.0f);

        if (postransform != null)
        {
            m_sPlayerObject.transform.position = postransform.position;
            m_sPlayerObject.transform.rotation = postransform.rotation;
        }
    }

    /// <summary>
    /// Acts only while in the PVP result state. If CPlayerManager.SetActive returns false, the
    /// player activates itself directly.
    /// </summary>
    public void EndPVPResult()
    {
        if (m_ePlayerState == PLAYERSTATE.PS_PVPRESULT)
        {
            if (!CPlayerManager.SetActive(this, m_bMyPlayer)) {
                SetActive(m_bMyPlayer);
            }
        }
    }

	public void SetPosition(Vector3 pos)
	{
		// Keeps the previous source position before it is overwritten.
		m_sBallPrevPosition = m_sBallSourcePosition;

		Vector3 tshotpos = CTerrain.Instance().GetTShotPos(GetTeeNumber());
		// A tee shot means the position lies within 0.01 of this hole's tee in XZ. The new version
		// never treats a position as a tee shot.
		m_bIsTShot = CUtil.Instance.IsNearVector3(CUtilPlugin.Instance.GetVectorXZ(pos),
			CUtilPlugin.Instance.GetVectorXZ(tshotpos), 0.01f);

		if (FreeRoundingMgr.Instance.IsNewVer())
		{
			m_bIsTShot = false;
		}

		if (m_bIsTShot)
		{
			// A tee-shot ball is lifted to a fixed 0.0435 above the tee height.
			pos.y = tshotpos.y + 0.0435f;
		}

		float terrainheight = 0.0f;
		Vector3 terrainnormal = Vector3.zero;
		TERRAINTYPE terraintype = TERRAINTYPE.TT_UNKNOWN;
		TERRAINGROUP terraingroup = TERRAINGROUP.TG_UNKNOWN;

		// An active player moves the physics ball and reads terrain data back from CPhysics. An
		// inactive player only queries the terrain at pos.
		if (m_bActive)
		{
			CPhysics.Instance.SetPosition(pos, false);
			terrainheight = CPhysics.Instance.GetCurTerrainHeight();
			terrainnormal = CPhysics.Instance.GetCurTerrainNormal();
			terraintype = CPhysics.Instance.GetCurTerrainType();
			terraingroup = CPhysics.Instance.GetCurTerrainGroup();
		}
		else
		{
			CTerrain.Instance().GetTerrainInfo(pos, out terrainheight, out terrainnormal, out terraintype, out terraingroup);
		}

		BALLEXTRASTATE ballextrastate = BALLEXTRASTATE.BES_NONE;

		// Counts as water when the ball sits less than 0.4 of the ball diameter above water
		// terrain.
		if (terraingroup == TERRAINGROUP.TG_WATER && pos.y - terrainheight < CConst.BALL_RADIUS_UNITY * 2.0f * 0.2f)
		{
			ballextrastate = BALLEXTRASTATE.BES_WATER;
		}
		else if (terraingroup == TERRAINGROUP.TG_TREE && (float)(pos.y * 10.0f - (int)(pos.y * 10.0f)) * 10.0f > 8.0f)
		{
			ballextrastate = BALLEXTRASTATE.BES_TREETOP;
		}

		// From here the new source position drives club distances, targeting and IK.
		m_sBallSourcePosition = pos;

		m_sPlayerObject.transform.position = pos;
		m_sPlayerObject.transform.localEulerAngles = Vector3.zero;
		m_CBall.SetSourcePosition(pos);
		m_CBall.SetPosition(pos);
		m_CBall.SetState(BALLSTATE.BS_STOP);
		m_CBall.SetExtraState(ballextrastate);
		m_CBall.EnableRender(true);
		m_eBallExtraState = ballextrastate;

		// Tee pins are set only in the NORMAL rule, and the 3D ball info updates only for the
		// active player and only when its instance exists.
		if (m_bActive)
		{
			if (RoomManager.Instance.m_eCurrentInGameRule == eGAME_RULE.NORMAL)
				CTerrain.Instance().SetTeePin(m_bIsTShot, GetTeeNumber());

			if (UI_InfoBall3D.Instance != null)
				UI_InfoBall3D.Instance.SetType(IsTShot(), terraingroup, ballextrastate, GetBallFloatRatio(), m_CBall.GetTextureNumber());
		}
	}

    /// <summary>
    /// Keeps only the XZ direction to targetpos and replaces the distance with the current club's.
    /// Example: source (0,2,0), target (30,5,40), club 100 gives direction (0.6,0,0.8) and target
    /// (60,2,80). The height comes from the source.
    /// </summary>
    public void SetTargetPosition(Vector3 targetpos, bool refreshplayerdirection)
    {
        Vector3 srcpos = m_sBallSourcePosition;

        float fDist = GetClubDist();

        Vector3 dir = CUtilPlugin.Instance.GetVectorXZ(targetpos - srcpos).normalized;
        targetpos = srcpos + dir * fDist;

        Target.Instance.SetPosition(targetpos, refreshplayerdirection);
        Target.Instance.ResetPinPosition();
    }

    /// <summary>
    /// Same as SetTargetPosition, except the pin position is refreshed instead of reset.
    /// </summary>
    public void SetTargetPositionWithShotGuide(Vector3 targetpos, bool refreshplayerdirection)
    {
        Vector3 srcpos = m_sBallSourcePosition;

        float fDist = GetClubDist();

        Vector3 dir = CUtilPlugin.Instance.GetVectorXZ(targetpos - srcpos).normalized;
        targetpos = srcpos + dir * fDist;

        Target.Instance.SetPosition(targetpos, refreshplayerdirection);
        Target.Instance.RefreshPinPosition();
    }

    /// <summary>
    /// True when any ankle target from SetPlayerIK exceeds 20 degrees in magnitude; those targets
    /// are clamped to ±50.
    /// </summary>
    public bool IsSteepIK()
    {
        return Mathf.Abs(m_fTarLAnkleRot) > 20.0f || Mathf.Abs(m_fTarLAnkleYRot) > 20.0f
            || Mathf.Abs(m_fTarRAnkleRot) > 20.0f || Mathf.Abs(m_fTarRAnkleYRot) > 20.0f;
    }

	/// <summary>
	/// Computes the player root position for standing at the ball on uneven ground and fills the
	/// target rotations for the shoulders, waist, hips, knees, skirt and ankles. m_bPlayerIKFail
	/// reports whether it fell back to a flat placement.
	/// </summary>
	private Vector3 SetPlayerIK(bool includeupperbody)
	{
		TERRAINTYPE terraintype = TERRAINTYPE.TT_UNKNOWN;
		TERRAINGROUP terraingroup = TERRAINGROUP.TG_UNKNOWN;
		float dist = m_fPlayerToBallDistance;
		float awayfromballunit = 0.06f;

		Vector3 ballpos = m_sBallSourcePosition;
		// The aim direction lies in the XZ plane and can be rotated by the active skill's
		// character rotation. The feet spread along this axis, and the player stands on the
		// perpendicular side axis.
		Vector3 target = new Vector3(m_sTargetPosition.x - ballpos.x, 0, m_sTargetPosition.z - ballpos.z).normalized;

		if (IsSkillUse())
		{
			if (GetCurSkillInfo().m_fRotateCharacter != 0.0f)
			{
				target = CUtil.Instance.GetVectorRotateAroundYAxis(target, Vector3.zero, GetCurSkillInfo().m_fRotateCharacter);
			}
		}

		Vector3 right = new Vector3(-target.z, 0, target.x);
		float dirangle = Mathf.Acos(target.x) * CConst.R2D;

		Vector3 leftfootdir = target;
		Vector3 rightfootdir = -target;
		Vector3 fwddir = -right;
		Vector3 backdir = -fwddir;
		float playertofootdist = 0.0f;
		float playertofootdist2 = 0.0f;
		float playertofootdist3 = 0.0f;

		Vector3 destplayerpos = Vector3.zero;
		Vector3 leftfoottarget = Vector3.zero;
		Vector3 rightfoottarget = Vector3.zero;
		Vector3 leftfootnormal = Vector3.up;
		Vector3 rightfootnormal = Vector3.up;

		float leftearthheight = 0.0f;
		float rightearthheight = 0.0f;
		float leftfootslope = 0.0f;
		float leftfootyslope = 0.0f;
		float rightfootslope = 0.0f;
		float rightfootyslope = 0.0f;

		// shoulderangle and weistangle are the angles from vertical to the line from the shoulder
		// or waist to a ball at distance dist. They are the references for leaning.
		float ballearthheight = ballpos.y - CConst.BALL_RADIUS;
		float shoulderdist = Mathf.Sqrt(m_fShoulderHeight * m_fShoulderHeight + dist * dist);
		float shoulderangle = Mathf.Acos(m_fShoulderHeight / shoulderdist) * CConst.R2D;
		float weistdist = Mathf.Sqrt(m_fWeistHeight * m_fWeistHeight + dist * dist);
		float weistangle = Mathf.Acos(m_fWeistHeight / weistdist) * CConst.R2D;
		float shouldernewangle, weistnewangle;
		m_bPlayerIKFail = false;
		// Foot spread is measured from the current ankle transforms, so it follows the pose
		// playing at call time.
		m_fLeftFootDist = CUtilPlugin.Instance.GetDistXZ(m_sLeftAnkle.position, m_sPlayerObject.transform.position);
		m_fRightFootDist = CUtilPlugin.Instance.GetDistXZ(m_sRightAnkle.position, m_sPlayerObject.transform.position);

		// With the upper body included there are two passes. The first places the feet with no
		// extra offset and derives playertofootdist from the lean. The second places the feet
		// again with that correction.
		for (int i = 0; i < (includeupperbody ? 2 : 1); i++)
		{
			destplayerpos = ballpos + backdir * (playertofootdist - dist);
			leftfoottarget = destplayerpos + fwddir * awayfromballunit + leftfootdir * m_fLeftFootDist;
			rightfoottarget = destplayerpos + fwddir * awayfromballunit + rightfootdir * m_fRightFootDist;

			CTerrain.Instance().GetTerrainInfo(leftfoottarget, out leftearthheight, out leftfootnormal, out terraintype, out terraingroup);
			CTerrain.Instance().GetTerrainInfo(rightfoottarget, out rightearthheight, out rightfootnormal, out terraintype, out terraingroup);

			// If either foot's ground differs from the ball height by more than 0.5, the IK is
			// abandoned. The player is placed at a plain dist offset, and the function returns
			// before any target rotation is written, so the earlier targets remain.
			if (Mathf.Abs(leftearthheight - ballpos.y) > 0.5f || Mathf.Abs(rightearthheight - ballpos.y) > 0.5f)
			{
				m_bPlayerIKFail = true;
				destplayerpos = ballpos + backdir * (-dist);
				return destplayerpos;
			}

			// The lower foot's ground is raised by (1 - normal.y) times the ankle height. Flat
			// ground adds nothing, and a normal.y of 0.9 adds 10% of the ankle height.
			if (leftearthheight > rightearthheight)
			{
				rightearthheight += (1.0f - rightfootnormal.y) * m_fAnkleHeight;
			}
			else
			{
				leftearthheight += (1.0f - leftfootnormal.y) * m_fAnkleHeight;
			}

			leftfoottarget.y = leftearthheight;
			rightfoottarget.y = rightearthheight;

			// The height gap between the feet drives the knee bend. The lower foot's height
			// becomes the player's root height.
			playertofootdist2 = Mathf.Abs(leftearthheight - rightearthheight);
			playertofootdist3 = Mathf.Min(leftearthheight, rightearthheight);

			m_fTarLShoulderRot = 0.0f;
			m_fTarRShoulderRot = 0.0f;
			m_fTarWeistRot = 0.0f;

			if (includeupperbody)
			{
				// When the ball is above the lower foot, the shoulder angle is recomputed with the
				// ball raised. The horizontal shift is the difference of sines times shoulderdist,
				// scaled by 0.8 when putting on fairway and by 1.2 otherwise. Shoulder rotation is
				// clamped to ±60 degrees.
				if (ballearthheight > playertofootdist3)
				{
					shouldernewangle = Mathf.Acos((m_fShoulderHeight - (ballearthheight - playertofootdist3)) / shoulderdist) * CConst.R2D;
					playertofootdist = (Mathf.Sin(shoulderangle * CConst.D2R) - Mathf.Sin(shouldernewangle * CConst.D2R)) * shoulderdist;
					if (IsPutting() && GetBallTerrainGroup() == TERRAINGROUP.TG_FAIRWAY)
					{
						playertofootdist *= 0.8f;
					}
					else
					{
						playertofootdist *= 1.2f;
					}
					float rotvalue = shouldernewangle - shoulderangle;
					m_fTarLShoulderRot = CUtilPlugin.Instance.GetMinMaxRestriction(rotvalue, -60.0f, 60.0f);
					m_fTarRShoulderRot = CUtilPlugin.Instance.GetMinMaxRestriction(rotvalue, -60.0f, 60.0f);
				}
				else
				{
					// When the ball is below the lower foot, the waist angle is used instead, and
					// the bend is clamped to ±25 degrees.
					weistnewangle = Mathf.Acos((m_fWeistHeight - (playertofootdist3 - ballearthheight)) / weistdist) * CConst.R2D;
					playertofootdist = (Mathf.Sin(weistnewangle * CConst.D2R) - Mathf.Sin(weistangle * CConst.D2R)) * weistdist;
					float rotvalue = weistangle - weistnewangle;
					m_fTarWeistRot = CUtilPlugin.Instance.GetMinMaxRestriction(rotvalue, -25.0f, 25.0f);
				}
			}
		}

		// Converts half the foot height gap into a leg-bend angle. Example: both leg parts 0.45
		// long with 0-degree defaults give olddegree 0. A 0.1 gap gives acos(0.40/0.45) ≈ 27.3
		// degrees, which becomes about 19.1 after the 0.7 factor: hip -19.1, knee 38.2.
		float upperleglength = (m_fUpperLegLength + m_fLowerLegLength) * 0.5f;
		float defaultdegree = (Mathf.Cos(m_fDefaultUpperLegAngle * CConst.D2R) * m_fUpperLegLength
			+ Mathf.Cos(m_fDefaultLowerLegAngle * CConst.D2R) * m_fLowerLegLength) * 0.5f;
		float olddegree = Mathf.Acos(defaultdegree / upperleglength) * CConst.R2D;

		float newdegree = Mathf.Acos((defaultdegree - playertofootdist2 * 0.5f) / upperleglength) * CConst.R2D;
		float rotationdegree = newdegree - olddegree;
		rotationdegree *= 0.7f; // 보정

		destplayerpos.y = playertofootdist3;

		// Only the leg on the higher ground bends. The other leg's hip, knee and skirt targets are
		// zeroed, and the skirt follows the bend proportionally.
		if (leftearthheight > rightearthheight)
		{
			m_fTarLHipRot = rotationdegree * -1.0f;
			m_fTarLKneeRot = rotationdegree * 2.0f;
			m_fTarLFrontSkirtRot = rotationdegree * 0.5f;
			m_fTarLFrontSkirtTrans = rotationdegree * 0.0030f*0.7f;
			m_fTarLSideSkirtRot = rotationdegree*1.0f;
			m_fTarRHipRot = 0.0f;
			m_fTarRKneeRot = 0.0f;
			m_fTarRFrontSkirtRot = 0.0f;
			m_fTarRFrontSkirtTrans = 0.0f;
			m_fTarRSideSkirtRot = 0.0f;
		}
		else
		{
			m_fTarLHipRot = 0.0f;
			m_fTarLKneeRot = 0.0f;
			m_fTarLFrontSkirtRot = 0.0f;
			m_fTarLFrontSkirtTrans = 0.0f;
			m_fTarLSideSkirtRot = 0.0f;
			m_fTarRHipRot = rotationdegree * -1.0f;
			m_fTarRKneeRot = rotationdegree * 2.0f;
			m_fTarRFrontSkirtRot = rotationdegree * 0.5f;
			m_fTarRFrontSkirtTrans = rotationdegree * 0.0030f*0.7f;
			m_fTarRSideSkirtRot = rotationdegree*1.0f;
		}

		// Each ankle pitch offsets the terrain slope along the forward axis and also the hip plus
		// knee bend, so the sole follows the ground. Both axes are clamped to ±50.
		CUtil.Instance.GetSlope(leftfoottarget, leftfootnormal, fwddir, out leftfootslope, out leftfootyslope);
		CUtil.Instance.GetSlope(rightfoottarget, rightfootnormal, fwddir, out rightfootslope, out rightfootyslope);

		m_fTarLAnkleRot = CUtilPlugin.Instance.GetMinMaxRestriction(-leftfootyslope - m_fTarLHipRot - m_fTarLKneeRot, -50.0f, 50.0f);
		m_fTarLAnkleYRot = CUtilPlugin.Instance.GetMinMaxRestriction(leftfootslope, -50.0f, 50.0f);
		m_fTarRAnkleRot = CUtilPlugin.Instance.GetMinMaxRestriction(-rightfootyslope - m_fTarRHipRot - m_fTarRKneeRot, -50.0f, 50.0f);
		m_fTarRAnkleYRot = CUtilPlugin.Instance.GetMinMaxRestriction(rightfootslope, -50.0f, 50.0f);

		// Invalid 처리
		if (float.IsNaN(destplayerpos.x) || float.IsNaN(destplayerpos.x) || float.IsNaN(destplayerpos.x))
		{
			Singleton<LogManager>.Instance.LogUnityError(string.Concat(new object[] { "IK NaN Exception : ", GetPlayerName(), ", ", destplayerpos, ", ", ballpos }));
			m_bPlayerIKFail = true;
			destplayerpos = ballpos + backdir * (-dist);
			Singleton<LogManager>.Instance.LogUnityError("IK new position : " + destplayerpos);
		}

		return destplayerpos;
	}

	public void RefreshTargetDirection(Vector3 targetpos)
	{
		// Stores the target later read by SetPlayerIK and the power gauge.
		m_sTargetPosition = targetpos;

		Vector3 ballpos = m_sBallSourcePosition;
		Vector3 target = new Vector3(m_sTargetPosition.x - ballpos.x, 0, m_sTargetPosition.z - ballpos.z).normalized;
		Vector3 right = new Vector3(-target.z, 0, target.x);

		// Yaw is 180 minus acos(x), with the sign taken from z. A target along +x gives 180, and
		// one along +z gives 90. The skill rotation is then subtracted.
		float dirangle = Mathf.Acos(target.x) * CConst.R2D;
		dirangle = 180.0f + (target.z < 0 ? dirangle : -dirangle);

		if (IsSkillUse())
		{
			dirangle -= GetCurSkillInfo().m_fRotateCharacter;
		}

		// Without loaded resources no IK runs, and the player is placed at the world origin.
		Vector3 destpos = m_bResourceLoaded ? SetPlayerIK(true) : Vector3.zero;

		SetTransparency(m_bMyPlayer && IsPutting() && !IsAutoPutting() ? 0.1f : 1.0f);

		try
		{
			m_sPlayerObject.transform.position = destpos;
			m_sPlayerObject.transform.localEulerAngles = new Vector3(0.0f, dirangle, 0.0f);
		}
		catch (Exception)
		{
			Singleton<LogManager>.Instance.LogUnityError("Try Fail");
		}

		GameObject mainlight = CTerrain.Instance().GetMainLight();
		Light light = mainlight.GetComponent<Light>();
		Vector3 vlightdir = mainlight.transform.TransformDirection(0.0f, 0.0f, -1.0f);
		RaycastHit hit;
		float objectheight = 1.7f;
		int hitcount = 0;
		int mask = (1 << LayerMask.NameToLayer("Default")) | (1 << LayerMask.NameToLayer("Object"));
		float distance = 500.0f;

		// Casts three rays toward the main light, from heights 0, about 0.57 and about 1.13 above
		// the player. Hits count unless the blocker is an Object-layer tree wall.
		for (int i = 0; i < 3; i++)
		{
			bool shaded = Physics.Raycast(destpos + new Vector3(0.0f, objectheight * i/3, 0.0f), vlightdir,
				out hit, distance, mask);
			if (shaded)
			{
				if (hit.collider.gameObject.layer != LayerMask.NameToLayer("Object") || 
					CTerrain.Instance().GetObjectTypeByName(hit.collider.gameObject.name) != OBJECTTYPE.OT_TREEWALL)
 				hitcount++;
			}
		}

		// 0 hits give 1.0, 3 hits give 0, and 2 hits give about 0.33.
		float hitratio = (3 - hitcount) / 3.0f;

		// 캐릭터 그림자 음영부분 처리
		light.intensity = CTerrain.Instance().GetMainLightDefaultIntensity() * hitratio;
		// Stored so UpdatePlayerShadow can hide or fade the shadow when the player is shaded.
		m_fMainLightCurrentIntensity = light.intensity;

		// 캐릭터 그림자 밝기 처리
		int courseno = CTerrain.Instance().GetCourseNumber();
		Color ambientSun = CEngine.Instance.m_CLightSetting.Ambient_InGame_SunnyPlace[0];
		Color ambientShade = CEngine.Instance.m_CLightSetting.Ambient_InGame_ShadyPlace[0];
		// Uses the course's ambient pair when the shady array has that index, otherwise index 0.
		// Ambient blends from sunny to shady by hitratio.
		if (CEngine.Instance.m_CLightSetting.Ambient_InGame_ShadyPlace.Length > courseno)
		{
			ambientSun = CEngine.Instance.m_CLightSetting.Ambient_InGame_SunnyPlace[courseno];
			ambientShade = CEngine.Instance.m_CLightSetting.Ambient_InGame_ShadyPlace[courseno];
		}

		RenderSettings.ambientLight = ambientSun * hitratio + ambientShade * (1.0f - hitratio);

		// Runs after the light intensity is updated, because the shadow reads
		// m_fMainLightCurrentIntensity.
		UpdatePlayerShadow();
		m_CGauge.SetPowerGaugeUI(ballpos, m_sTargetPosition);
		
		CGauge.Instance.SetSlope();
	}

    /// <summary>
    /// Has no effect for inactive players. It keeps either the projected shadow or the flat blob in
    /// step with the player's current position and light.
    /// </summary>
    public void UpdatePlayerShadow()
    {
        if (!m_bActive) { return; }

        if (CEngine.Instance.m_bUseProjectShadow)
        {
            if (m_CPlayerShadowProjector)
            {
                GameObject mainlight = CTerrain.Instance().GetMainLight();
                Vector3 playerpos = m_sPlayerObject.transform.position;
                Vector3 dir = mainlight.transform.TransformDirection(0.0f, 0.0f, -1.0f);
                float height = dir.normalized.y;
                float proangle = Mathf.Acos(CUtilPlugin.Instance.GetVectorXZ(dir).normalized.x) * CConst.R2D;

                Vector3 campos = CameraManager.Instance.GetPos();
                Vector3 camdir = (playerpos - campos).normalized;

                // The shadow camera sits 1 above the player and 3 back along the light direction,
                // looking at the player's upper body. The projector shows only when the light
                // reaches the player and the player is fully opaque.
                CameraManager.Instance.PlayerShadowCam.transform.position = playerpos + Vector3.up * 1.0f + dir * 3.0f;
                CameraManager.Instance.PlayerShadowCam.transform.LookAt(playerpos + Vector3.up * 1.0f);

                m_CPlayerShadowProjector.enabled = m_fMainLightCurrentIntensity > 0.0f && m_fPlayerTransparency == 1.0f;
            }
        }
        else
        {
            if (m_CPlayerShadowPlain)
            {
                Vector3 playerpos = m_sPlayerObject.transform.position;
                Vector3 weistpos = m_sWeist.transform.position;
                Vector3 leftanklepos = m_sLeftAnkle.transform.position;
                Vector3 rightanklepos = m_sRightAnkle.transform.position;
                // The blob is centred on a weighted mix of the waist (20%) and each ankle (40%),
                // 0.01 above the player's root height.
                Vector3 middlepos = weistpos * 0.2f + leftanklepos * 0.4f + rightanklepos * 0.4f;
                middlepos.y = playerpos.y + 0.01f;
                m_CPlayerShadowPlain.transform.position = middlepos;
                m_CPlayerShadowPlain.transform.localEulerAngles = Vector3.zero;
                m_CPlayerShadowPlain.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                // Alpha is 0.5 + 0.2 × min(1, intensity) × transparency. A fully lit, opaque
                // player gives 0.7, and a shaded one gives 0.5.
                m_CPlayerShadowPlain.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f,
                    0.5f + 0.2f * Mathf.Min(1.0f, m_fMainLightCurrentIntensity) * m_fPlayerTransparency);
            }
        }
    }


    /// <summary>
    /// Switches every renderer in m_pRenderer on or off together, with no shader or transparency
    /// change.
    /// </summary>
    public void EnableRender(bool enable)
    {
        foreach (Renderer renderer in m_pRenderer)
        {
            renderer.enabled = enable;
        }
    }
}
