/*
 * Decides which skills this player may use, applies or clears the chosen skill, and derives
 * per-club shot distances, item effects and several display toggles for CPlayer. SetSkill,
 * ResetSkill and RefreshUseItem rebuild shared state in the same order: player stats first, then
 * SetClubDist and SetMaxClubDist, which both end in SetHolePercent. For that reason the skill
 * fields m_bSkillUse, m_eCurSkill and m_nCurSkillLevel must be set before the chain runs. Item
 * effects are summed by GetUseItemEffectValue, and the item Set methods mostly act when an effect
 * switches on, keeping the last state in their m_bUse* and m_blnMuligun flags.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class CPlayer : CPlayerBase
{
	#region GetCondition
	/// <summary>
	/// Searches outward from waterpos along the hole-to-ball direction, in 5-unit steps, for a
	/// water cell flat enough to rest a ball on. It returns the lifted hit point, or
	/// m_sBallSourcePosition when nothing qualifies or when waterpos is not closer to the hole than
	/// the shot origin.
	/// </summary>
	private Vector3 GetWaterHazardPosition(Vector3 waterpos)
	{
		float nIconRotationValue		= 20.0f;
		// This is the cosine of nIconRotationValue after gs.CConst.D2R scaling. A terrain normal
		// whose y component exceeds it counts as flat enough.
		float fMinConeValue				= Mathf.Cos(nIconRotationValue * gs.CConst.D2R);
		
		
		Vector3			vRes			= Vector3.zero;
		bool			isFind			= false;
		
		Vector3			vHolePos		= m_pTerrain.GetHolePos();
		Vector3			vPlayerPos		= m_sBallSourcePosition;
		
		Vector3			vBallPos		= waterpos;
		
		float			dist			= CUtilPlugin.Instance.GetDistXZ(vHolePos, vPlayerPos);
		float			dist2			= CUtilPlugin.Instance.GetDistXZ(vHolePos, vBallPos);
		
		float			newHeight		= 0;
		Vector3			newNormal		= Vector3.zero;
		
		gs.TERRAINTYPE	eTerrainType	= gs.TERRAINTYPE.TT_BUNKER;
		gs.TERRAINGROUP	eTerrainGroup	= gs.TERRAINGROUP.TG_BUNKER;
		
		// The search runs only when waterpos lies nearer the hole on the XZ plane than the shot
		// origin. Otherwise isFind stays false and the source position is returned.
		if (dist > dist2)
		{
			Vector3 dir = (vBallPos - vHolePos).normalized;
			
			// The scan length is the XZ distance from waterpos back to the shot origin. For
			// example, with r = 23 the probes sit at i = 1, 6, 11, 16 and 21; i then becomes 26,
			// and i >= r means no hit.
			float r = CUtilPlugin.Instance.GetDistXZ(vBallPos, vPlayerPos);
			
			Vector3 pos = new Vector3(0.0f, 1000.0f, 0.0f);
			
			float i = 1.0f;
			
			for (; i < r; i += 5.0f)
			{
				pos = vBallPos + (dir * i);
				CTerrain.Instance().GetTerrainInfo(pos, out newHeight, out newNormal, out eTerrainType, out eTerrainGroup);
				
				if (newNormal.y > fMinConeValue && eTerrainType == gs.TERRAINTYPE.TT_WATER)
				{
					break;
				}
			}
			
			if (i >= r)
			{
				i = 1.0f;
				for (; i < r; i += 5.0f)
				{
					pos = vBallPos + (dir * i);
					
					CTerrain.Instance().GetTerrainInfo(pos, out newHeight, out newNormal, out eTerrainType, out eTerrainGroup);
					
					if (newNormal.y > fMinConeValue && eTerrainType == gs.TERRAINTYPE.TT_WATER)
					{
						break;
					}
				}
				
				if (i >= r)
				{
					i = 1.0f;
					for (; i < r; i += 5.0f)
					{
						pos = vBallPos + (dir * i);
						CTerrain.Instance().GetTerrainInfo(pos, out newHeight, out newNormal, out eTerrainType, out eTerrainGroup);
						
						if (newNormal.y > fMinConeValue && eTerrainType == gs.TERRAINTYPE.TT_WATER)
						{
							break;
						}
					}
				}
			}
			
			// The loops break with i < r only when a flat water cell was hit, so i < r marks
			// success. newHeight and newNormal still hold that cell's values.
			if (i < r)
			{
				// BALL_RADIUS / newNormal.y grows as the slope steepens. On flat ground (y = 1)
				// the ball is lifted by exactly one radius.
				pos.y = newHeight + ((gs.CConst.BALL_RADIUS) / newNormal.y); //ball height에 추가하여 park버그 처리.
				
				vRes = pos;
				
				isFind = true;
			}
		}
		
		if (!isFind)
		{
			vRes = m_sBallSourcePosition;
		}
		
		return vRes;
	}

	public bool IsSkillUse()
	{
		return m_bSkillUse;
	}

    /// <summary>
    /// Returns 1 for any player that is not the local one. In the new FreeRounding version it
    /// returns the skill's maximum level. Otherwise it returns the local player's equipped level
    /// for the skill.
    /// </summary>
    public int GetPlayerSkillLevel(gs.SKILL skill)
    {
        if (!m_bMyPlayer)
        {
            return 1;
        }

        if (Singleton<FreeRoundingMgr>.Instance.IsNewVer())
        {
            return CSkillInfo.Instance.GetSkill(skill).m_nSkillMaxLevel;
        }

        int nEquipSkillLevel = Singleton<RoomManager>.Instance.MyPlayer.GetMySkillLevel(skill, true);
        return nEquipSkillLevel;
    }

	/// <summary>
	/// The level check is inclusive. A skill that needs level 3 is allowed at level 3 and above.
	/// </summary>
	public bool IsSkillAblePlayer(gs.SKILL skill, int skilllevel = 1)
	{
		return GetPlayerSkillLevel(skill) >= skilllevel ? true : false;
	}

	public bool IsSkillAbleTerrain(gs.SKILL skill)
	{
		return IsSkillAbleTerrain(skill, GetBallTerrainType());
	}

	/// <summary>
	/// A skill is allowed if it works on all terrain, or if either of its two area slots matches
	/// ttype. Semirough and green also pass when either slot names fairway or semirough. Every
	/// other terrain is rejected.
	/// </summary>
	public bool IsSkillAbleTerrain(gs.SKILL skill, gs.TERRAINTYPE ttype)
	{
		CSkill cSkill = CSkillInfo.Instance.GetSkill(skill);

		if (cSkill.m_bAvailableAtAllTerrainType ||
			ttype == cSkill.m_eAvailableArea1 ||
			ttype == cSkill.m_eAvailableArea2)
		{
			return true;
		}
		else if (ttype == gs.TERRAINTYPE.TT_SEMIROUGH ||
			ttype == gs.TERRAINTYPE.TT_GREEN)
		{
			if (cSkill.m_eAvailableArea1 == gs.TERRAINTYPE.TT_FAIRWAY ||
				cSkill.m_eAvailableArea1 == gs.TERRAINTYPE.TT_SEMIROUGH)
			{
				return true;
			}
			else if (cSkill.m_eAvailableArea2 == gs.TERRAINTYPE.TT_FAIRWAY ||
				cSkill.m_eAvailableArea2 == gs.TERRAINTYPE.TT_SEMIROUGH)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// The skill level's m_bAvailableClub array is indexed by the club enum value, so it needs an
	/// entry for every club the player can hold.
	/// </summary>
	public bool IsSkillAbleClub(gs.SKILL skill, gs.CLUBTYPE clubtype)
	{
		int nSkillLevel = GetPlayerSkillLevel(skill);
		CSkillLevel cSkillLevel = CSkillInfo.Instance.GetSkillLevel(skill, nSkillLevel);
		return cSkillLevel.m_bAvailableClub[(int)clubtype];
	}

	/// <summary>
	/// NORMAL skills are never limited by distance. FIXEDMETER skills pass while their fixed
	/// distance exceeds the current hole distance. Any other type scales the first allowed club's
	/// distance by m_fFixedDistPercent. For example, a 200 m club at 60% allows shots when the hole
	/// is closer than 120 m.
	/// </summary>
	public bool IsSkillAbleDistance(gs.SKILL skill, int skilllevel)
	{
		CSkill cSkill = CSkillInfo.Instance.GetSkill(skill);
		CSkillLevel cSkillLevel = CSkillInfo.Instance.GetSkillLevel(skill, skilllevel);
		float fShotDist = CPhysics.Instance.GetCurHoleDistXZ();

		if (cSkill.m_eSkillDistanceType == gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_NORMAL)
		{
			return true;
		}
		else if (cSkill.m_eSkillDistanceType == gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_FIXEDMETER)
		{
			return (cSkillLevel.m_fFixedDist > fShotDist);
		}
		else
		{
			return GetClubDist(cSkillLevel.m_eAvailableFirstClub) * cSkillLevel.m_fFixedDistPercent * 0.01f > fShotDist;
		}
	}
	#endregion	//GetCondition


	#region SetCondition
	
	/// <summary>
	/// Applies a skill at the given level, or at the player's own level when skilllevel is -1. The
	/// call is ignored when the level or the ball's terrain does not allow the skill, or when the
	/// same skill is already active.
	/// </summary>
	public void SetSkill(gs.SKILL skill, int skilllevel = -1)
	{
		if (skilllevel == -1)
		{
			skilllevel = GetPlayerSkillLevel(skill);
		}
		
		if (!IsSkillAblePlayer(skill, skilllevel) || !IsSkillAbleTerrain(skill, GetBallTerrainType()))
		{
			return;
		}
		
		if (IsSkillUse() && GetCurSkill() == skill)
		{
			return;
		}
        Singleton<LogManager>.Instance.LogUnity("Set Skill : " + skill);
		CSkill cSkill = CSkillInfo.Instance.GetSkill(skill);
		CSkillLevel cSkillLevel = CSkillInfo.Instance.GetSkillLevel(skill, skilllevel);
		
		
		// These fields must be set before the rebuild below. SetPlayerStat, SetClubDist and
		// SetMaxClubDist read IsSkillUse and the current skill level to apply the skill's bonuses.
		m_bSkillUse = true;
		m_eCurSkill = skill;
		m_nCurSkillLevel = skilllevel;
		
		
		SetPlayerStat();
		SetClubDist();
		SetMaxClubDist();
		
		gs.CLUBTYPE curClub = GetClubType();
		
		
		// If the held club is not allowed, the closest allowed club is chosen. Below the allowed
		// range it searches upward from m_eAvailableFirstClub; above it, it searches downward from
		// m_eAvailableLastClub. Each search stops at the first SetClub call that succeeds.
		if (IsSkillAbleClub(skill, curClub))
		{
		}
		else
		{
			if (curClub < cSkillLevel.m_eAvailableFirstClub)
			{
				for (gs.CLUBTYPE i = cSkillLevel.m_eAvailableFirstClub; i <= cSkillLevel.m_eAvailableLastClub; ++i)
				{
					if (SetClub(i))
					{
						break;
					}
				}
			}
			else if (curClub > cSkillLevel.m_eAvailableLastClub)
			{
				for (gs.CLUBTYPE i = cSkillLevel.m_eAvailableLastClub; i >= cSkillLevel.m_eAvailableFirstClub; --i)
				{
					if (SetClub(i))
					{
						break;
					}
				}
			}
		}
		
		
		// Refreshes the putting grid, target, gauge and shot guide only for the active player,
		// because the new club distances change where the full-distance target lies.
		if (m_bActive)
		{
			m_pSceneMainGame.EnablePuttingGrid(IsPuttingGridOn());
			
			SetTargetPosition(Target.Instance.GetFullDistPosition(), !CameraManager.Instance.IsObserverMode());
			
			if (cSkill.m_eSkillType != gs.SKILLTYPE.SKILLTYPE_HOLE)
			{
				SetTargetPinAtHole();
			}
			
			CGauge.Instance.SetGaugeFactorType();
			CGauge.Instance.SetImpactZoneTime();
			
			if(IsMyPlayer())
				ShowShotGuide(true);
		}
		
		// Shows the skill's play guide notice while the local player's level is at most 2 above
		// the level-1 requirement. For example, if the requirement is 10, the notice appears up to
		// level 12.
		if (IsMyPlayer() && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level - cSkill.m_sSkillLevelDic[1].m_nReqLevel <= 2)
		{
			m_pUIGameMain.ShowNotice(Singleton<LocalizedMgr>.Instance.GetLocalText(cSkill.m_sSkillPlayGuide));
		}
	}

	/// <summary>
	/// Picks a skill to decide which page of the skill list opens first. It uses the active skill
	/// first, then the bunker skill when the ball lies in a bunker or water group, then the
	/// hole-in-one skill when the hole is within the sand wedge distance. Otherwise it returns page
	/// 0.
	/// </summary>
	public int GetDefaultSkillPage()
	{
		gs.SKILL skill = gs.SKILL.SKILL_COUNT;

		if (IsSkillUse())
		{
			skill = GetCurSkill();
		}
		else if (m_eBallTerrainGroup == gs.TERRAINGROUP.TG_BUNKER || m_eBallTerrainGroup == gs.TERRAINGROUP.TG_WATER || m_eBallTerrainGroup == gs.TERRAINGROUP.TG_WATER)
		{
			skill = gs.SKILL.SKILL_BUNKERDRIVING;
		}
		else if (GetClubDist(gs.CLUBTYPE.CT_SW) > CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetHolePos(), m_sBallSourcePosition))
		{
			skill = gs.SKILL.SKILL_HOLEINONE;
		}
		else
		{
			return 0;
		}

		CSkill cSkill = CSkillInfo.Instance.GetSkill(skill);

		if (cSkill != null && cSkill.m_nSkillOrder > 0)
		{
			// Pages hold five skills, and m_nSkillOrder starts at 1. Orders 1 to 5 map to page 0,
			// orders 6 to 10 to page 1, and so on. An order of 0 or below falls back to page 0.
			return (cSkill.m_nSkillOrder - 1) / 5;
		}

		return 0;
	}

	/// <summary>
	/// Recomputes everything that depends on item effects or stats after an item changes. Stats and
	/// club distances come first, so later steps see the updated distances.
	/// </summary>
	public void RefreshUseItem()
	{
		SetPlayerStat();
		SetClubDist();
		SetMaxClubDist();
		SetBarGaugeSpeed();
		SetPuttingGuide();
        SetMuligun();
        SetShotGuildItem();
        SetPowerFixedItem();
        CGauge.Instance.SetImpactZoneTime();
        CGauge.Instance.SetControlZone();
	}

    /// <summary>
    /// Puts the ball and tee pin back to their basic textures once the equipped item has no uses
    /// left in the current room, unless item experience is active. The check is made against both
    /// room managers. Gamble match mode always resets both textures.
    /// </summary>
    public void RefreshEquippedUseItem()
    {
        if (Singleton<RoomManager>.Instance.CurGameType != null)
        {
            InvenUseItem BallUse = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_BALL);
            if (BallUse != null && Singleton<RoomManager>.Instance.CurGameType.GetUseItemRemain(BallUse.m_iItemID) == 0 && !Singleton<ItemExperienceManager>.Instance.mIsItemExperience)
            {
                m_CBall.SetBasicTexture();
            }
            InvenUseItem PinUse = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_PIN);
            if (PinUse != null && Singleton<RoomManager>.Instance.CurGameType.GetUseItemRemain(PinUse.m_iItemID) == 0 && !Singleton<ItemExperienceManager>.Instance.mIsItemExperience)
            {
                SetTeePinTexture(gs.CConst.TEEPIN_DEFAULTTEXTUREINDEX);
            }
        }
        if(Singleton<RealRoomManager>.Instance.CurGameType != null) // 실전방에도 반영.
        {
            InvenUseItem BallUse = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_BALL);
            if (BallUse != null && Singleton<RealRoomManager>.Instance.CurGameType.GetUseItemRemain(BallUse.m_iItemID) == 0 && !Singleton<ItemExperienceManager>.Instance.mIsItemExperience)
            {
                m_CBall.SetBasicTexture();
            }
            InvenUseItem PinUse = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.USEITEM_TYPE_PIN);
            if (PinUse != null && Singleton<RealRoomManager>.Instance.CurGameType.GetUseItemRemain(PinUse.m_iItemID) == 0 && !Singleton<ItemExperienceManager>.Instance.mIsItemExperience)
            {
                SetTeePinTexture(gs.CConst.TEEPIN_DEFAULTTEXTUREINDEX);
            }
        }

        if(Singleton<RoomManager>.Instance.IsGambleMatchMode() == true)
        {
            m_CBall.SetBasicTexture();
            SetTeePinTexture(gs.CConst.TEEPIN_DEFAULTTEXTUREINDEX);
        }
    }

	/// <summary>
	/// Rebuilds the four stats from the network join info each time, so skill bonuses never pile up
	/// across calls. Intro mode and tutorial tournaments replace the base values before the skill
	/// bonus is added.
	/// </summary>
	public void SetPlayerStat()
	{
		for (int i = 0; i < 4; i++)
		{
			m_nPlayerStat[i] = m_pNetPlayer.GetJoinInfo().ability[i];
		}
        if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode() == true)
        {
            m_nPlayerStat[0] = 100;
            m_nPlayerStat[1] = 138;
            m_nPlayerStat[2] = 153;
            m_nPlayerStat[3] = 57;
        }
        else if (Singleton<RoomManager>.Instance.CurTournament != null && Singleton<QuestManager>.Instance.IsTutorialTournament(Singleton<RoomManager>.Instance.CurTournament.ID) == true)
        {
            TutorialDataInfo kTutorialDataInfo = Singleton<TutorialManager>.Instance.GetTutorialData(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_ROUNDING, Singleton<RoomManager>.Instance.CurTournament.ID);
            if (kTutorialDataInfo != null && kTutorialDataInfo.Stat_P != 0 && kTutorialDataInfo.Stat_I != 0 && kTutorialDataInfo.Stat_C != 0 && kTutorialDataInfo.Stat_S != 0)
            {
                m_nPlayerStat[0] = kTutorialDataInfo.Stat_P;
                m_nPlayerStat[1] = kTutorialDataInfo.Stat_C;
                m_nPlayerStat[2] = kTutorialDataInfo.Stat_I;
                m_nPlayerStat[3] = kTutorialDataInfo.Stat_S;
            }
            else
            {
                m_nPlayerStat[0] = 100;
                m_nPlayerStat[1] = 138;
                m_nPlayerStat[2] = 153;
                m_nPlayerStat[3] = 57;
            }
        }

		if (IsSkillUse())
		{
			CSkillLevel cSkillLevel = GetCurSkillLevelInfo();
			
			for (int i = 0; i < 4; ++i)
			{
				// The skill's m_nAddedStat is added on top of the base for each of the four stats.
				m_nPlayerStat[i] += (short)cSkillLevel.m_nAddedStat[i];
			}
		}
	}

	/// <summary>
	/// SKILL_COUNT with level 0 is the "no skill" state that GetDefaultSkillPage and
	/// GetCurSkillInfo rely on. Distances are rebuilt so that skill bonuses are removed.
	/// </summary>
	public void ResetSkill(bool bSet = false)
	{
		m_bSkillUse = false;
		m_eCurSkill = gs.SKILL.SKILL_COUNT;
		m_nCurSkillLevel = 0;
		
		m_bSkillFail = false;
		
		SetPlayerStat();
		SetClubDist();
		SetMaxClubDist();
		
		if (bSet && IsMyPlayer())
		{
			ShowShotGuide(true);
		}
	}

	public void CancelSkill()
	{
         Singleton<LogManager>.Instance.LogUnity("Cancel Skill");
		// The skill info is read before ResetSkill clears m_eCurSkill, because its skill type is
		// still needed below to decide whether to move the target pin.
		CSkill cSkill = CSkillInfo.Instance.GetSkill(m_eCurSkill);
	
		ResetSkill(true);
	
		if (m_bActive && cSkill != null)
		{
			m_pSceneMainGame.EnablePuttingGrid(IsPuttingGridOn());
			
			SetTargetPosition(Target.Instance.GetFullDistPosition(), !CameraManager.Instance.IsObserverMode());
			
			if (cSkill.m_eSkillType != gs.SKILLTYPE.SKILLTYPE_HOLE)
			{
				SetTargetPinAtHole();
			}
			
			CGauge.Instance.SetGaugeFactorType();
			CGauge.Instance.SetImpactZoneTime();
		}
	}

	public gs.SKILL GetCurSkill()
	{
		return m_eCurSkill;
	}

	/// <summary>
	/// Returns null when no skill is active. GetCurSkillLevelInfo has no such guard, so callers
	/// check IsSkillUse first, as SetPlayerStat does.
	/// </summary>
	public CSkill GetCurSkillInfo()
	{
		if (IsSkillUse())
		{
			return CSkillInfo.Instance.GetSkill(m_eCurSkill);
		}
		
		return null;
	}

	public int GetCurSkillLevel()
	{
		return m_nCurSkillLevel;
	}

	public CSkillLevel GetCurSkillLevelInfo()
	{
		return CSkillInfo.Instance.GetSkillLevel(m_eCurSkill, m_nCurSkillLevel);
	}

	
	/// <summary>
	/// For the local player it sums effects from the ball, the pin and both selected items in the
	/// game history record. For other players only the ball and pin items in the join info are
	/// counted.
	/// </summary>
	public int GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE effecttype)
	{
		int nResult = 0;
		NetMessage.JOIN_INFO kPlayerInfo = m_pNetPlayer.GetJoinInfo();
		
		if (IsMyPlayer())
		{
			nResult += Singleton<ItemEffectManager>.Instance.GetMyEffectValue((int)kPlayerInfo.ballItemId, effecttype);
			nResult += Singleton<ItemEffectManager>.Instance.GetMyEffectValue((int)kPlayerInfo.pinItemId, effecttype);
			nResult += Singleton<ItemEffectManager>.Instance.GetMyEffectValue(Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem, effecttype);
			nResult += Singleton<ItemEffectManager>.Instance.GetMyEffectValue(Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItemNew, effecttype);
		}
		else
		{
			nResult += Singleton<ItemEffectManager>.Instance.GetEffectValue(kPlayerInfo.ballItemId, effecttype);
			nResult += Singleton<ItemEffectManager>.Instance.GetEffectValue(kPlayerInfo.pinItemId, effecttype);
			
		}
		return nResult;
	}

    public bool IsTShot()
    {
        return m_bIsTShot;
    }

    public bool IsPutting()
    {
        return m_eClubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER;
    }

    public bool IsAutoPutting()
    {
        return m_bAutoPutt;
    }

	/// <summary>
	/// Reports a replay only while the player state is still before PS_NEXTSHOT, so an old replay
	/// flag does not carry into the next shot.
	/// </summary>
	public bool IsShotReplaying()
	{
		return m_bShotReplaying && m_ePlayerState < gs.PLAYERSTATE.PS_NEXTSHOT;
	}

	public gs.SHOTDIRECTION GetShotDirection()
	{
		return m_eShotDirection;
	}

	/// <summary>
	/// Shows the grid only to the local player when auto-putting is off. It appears within 100 m on
	/// the green, within 30 m anywhere, or within 50 m while the backspin approach skill is active.
	/// </summary>
	public bool IsPuttingGridOn()
	{
		float fDist = CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetHolePos(), m_sBallSourcePosition);
		return IsMyPlayer() && !IsAutoPutting() &&
		       (
			((m_eBallTerrainGroup == gs.TERRAINGROUP.TG_GREEN && fDist < 100.0f) ||
			 fDist < 30.0f || (IsSkillUse() && m_eCurSkill == gs.SKILL.SKILL_BACKSPINAPPROACHSHOT && fDist < 50.0f)));
	}

	public bool IsGreenPointsOn()
	{
		return IsMyPlayer() && !IsPuttingGridOn();
	}

    public bool IsUpSwing()
    {
        return m_bUpSwing;
    }

    public bool IsDownSwing()
    {
        return !m_bUpSwing;
    }

	/// <summary>
	/// Declaring a ball unplayable is refused on a tee shot, when the ball has not moved from its
	/// previous spot, and once the shot count reaches twice par (8 on a par 4). It is also refused
	/// when the previous spot is out-of-bounds terrain.
	/// </summary>
	public bool IsEnableUnplayable()
	{
		if (m_bIsTShot || m_sBallPrevPosition == m_sBallSourcePosition || m_nShotCount >= CTerrain.Instance().GetParNumber() * 2)
		{
			return false;
		}
		
		gs.TERRAINTYPE kTerrain = CTerrain.Instance().GetTerrainType(m_sBallPrevPosition);
		
		if (CTerrain.Instance().IsOBTerrainType(kTerrain))
		{
			return false;
		}
		return true;
	}

	public int GetTripleSwingCount()
	{
		return m_nTripleSwingCount;
	}

	public float GetSwingTime()
	{
		return m_fSwingTime;
	}

	public gs.CLUBTYPE GetClubType()
	{
		return m_eClubType;
	}

    public NetMessage.eEQ_CLUB_TYPE GetClubGroup()
	{
		return m_eClubGroup;
	}

	public float GetHolePercent()
	{
		return m_fHolePercent;
	}

    /// <summary>
    /// The local player reads the live gauge, while other players use the impact zone recorded with
    /// their last shot.
    /// </summary>
    public gs.IMPACTZONE GetImpactZone()
    {
        return m_bMyPlayer ? m_CGauge.GetImpactZone() : m_CLastShotInfo.m_eShotImpactZone;
    }

    public void SetBarGaugeSpeed()
    {
        int nEffect = GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_ACCURACY_UP);
        // Each point of accuracy effect slows the bar by 1%. For example, an effect of 20 gives a
        // speed factor of 0.8, and no effect keeps 1.0.
        m_fBarGaugeSpeed = (nEffect > 0 ? 1.0f - ((float)nEffect * 0.01f) : 1.0f);
    }

    public void SetPuttingGuide()
    {
        bool bEffect = (GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_PUTTING_GUIDE) > 0 ? true : false);

        Singleton<LogManager>.Instance.Log("SetPuttingGuide : " + m_bUsePuttingGuide + " -> " + bEffect);

        // The putting line and simulation start only when the effect turns on. While it stays on,
        // later calls just keep the flag.
        if (!m_bUsePuttingGuide && bEffect)
        {
            if (!IsPutting())
            {
                CPuttingLine.Instance.SetPuttingLine(GetBallPos(), Target.Instance.GetFullDistPosition());
            }
            
			CSimBall.Instance.StopSimulation();
			CSimBall.Instance.StartSimulation(true, false);
			CPuttingLine.Instance.SetPuttingGuideLine();
            Singleton<LogManager>.Instance.Log("SetPuttingGuideLine");
        }

        m_bUsePuttingGuide = bEffect;
    }

    public void SetMuligun()
    {
		// The mulligan counts as active when the two mulligan effect values add up to more than
		// zero.
		bool bEffect = (GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_MULLIGAN_DONE) + GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_MULLIGAN_DONE2)) > 0;
        
		Singleton<LogManager>.Instance.Log("SetMuligun : " + m_blnMuligun + " -> " + bEffect);
  
		// On activation, the last stored shot record is restored. This covers ball position, shot
		// count, wind, club, gauge power, hole and game records, hole points and skill. The record
		// is then dropped from the list.
		if (bEffect && !IsMuligun)
		{
			if (m_lstMuligunRecords.Count > 0)
			{
				m_LastestMuligunInfo = m_lstMuligunRecords[m_lstMuligunRecords.Count - 1];
			}
			else
			{
				m_LastestMuligunInfo = null;
			}
			
			if (m_LastestMuligunInfo != null)
			{
				if(Singleton<GameHistoryManager>.Instance.m_kUseItemRecord != null &&
					Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse != null)
				{
					Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.IsUsed = true;
					Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MuligunItemUse.CheckAvailableMuligun();
				}

				Vector3 pos = m_LastestMuligunInfo.mPos;
				CPlayerManager.MyPlayerInstance().GAME_NOT_GAME_UNPLAYABLE(pos, true);
				
				bool isWater = CTerrain.Instance().IsOBWaterTerrainType(m_LastestMuligunInfo.m_shotInfo.m_eShotStopTerrainType);
				// One shot is taken back, or two when the record ended in water, which also
				// removes the water stroke.
				int nShotCount = m_nShotCount - (isWater ? 2 : 1);
                
				CPlayerManager.MyPlayerInstance().SetShotCount(nShotCount);
				CTerrain.Instance().SetWind((int)m_LastestMuligunInfo.fWindPower, (int)m_LastestMuligunInfo.fWindAngle);
					
				CPlayerManager.MyPlayerInstance().SetClub(m_LastestMuligunInfo.iIron);

				m_CGauge.LastMuligunPowerPecent = m_LastestMuligunInfo.fPower;

                Singleton<GameHistoryManager>.Instance.m_sHoleRecords[CTerrain.Instance().GetHoleNumber() - 1] = m_LastestMuligunInfo.m_PreHoleRecord;
                Singleton<GameHistoryManager>.Instance.m_sGameRecord = m_LastestMuligunInfo.m_PreGameRecord;

				m_fGamePointThisHole = m_LastestMuligunInfo.m_prePoint;

				if (m_LastestMuligunInfo.m_shotInfo != null)
				{
					if (m_LastestMuligunInfo.m_shotInfo.m_nShotSkillUse != 0)
					{
						SetSkill(m_LastestMuligunInfo.m_shotInfo.m_eShotSkill);
					}
					else
					{
						ResetSkill();
					}
				}
				
				CMuligunLine.Instance.Enable(true);
				CMuligunLine.Instance.SetMuligunLine(m_LastestMuligunInfo.Track);
				
				if (!m_lstMuligunRecords.Remove(m_LastestMuligunInfo))
				{
					Singleton<LogManager>.Instance.LogWarning("lastest Muligun Record is null");
				}
				else if (m_lstMuligunRecords.Count > 0)
				{
					m_LastestMuligunInfo = m_lstMuligunRecords[m_lstMuligunRecords.Count - 1];
				}
				else
				{
					// When the list becomes empty, a fresh record is built from the tee shot
					// position, the current wind and the current records. This gives a later
					// mulligan a starting point.
					m_LastestMuligunInfo = new MuligunRecordInfo(CTerrain.Instance().GetTShotPos(GetTeeNumber()), CTerrain.Instance().m_fCurWindAngle, CTerrain.Instance().m_fCurWindSpeed, m_fGamePointThisHole, Singleton<GameHistoryManager>.Instance.m_sHoleRecords[CTerrain.Instance().GetHoleNumber() - 1], Singleton<GameHistoryManager>.Instance.m_sGameRecord);
				}
			}
		}
        m_blnMuligun = bEffect;
	}

    /// <summary>
    /// The shot guide simulation restarts when the effect turns on. Passing reset stops both guides
    /// and hides the item guide, whatever the effect value is.
    /// </summary>
    private void SetShotGuildItem(bool reset = false)
    {
        bool bEffect = GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_SHOT_GUIDE) > 0;
        if(bEffect && !m_bUseShotGuide)
        {
            CSimBallGuideItem.Instance.Enable(true);
            CBasicShotGuide.Instance.StopSimulation();
            CSimBallGuideItem.Instance.StopSimulation();
            CSimBallGuideItem.Instance.StartSimulation(true, false);
        }
        if(reset == true)
        {
            CBasicShotGuide.Instance.StopSimulation();
            CSimBallGuideItem.Instance.StopSimulation();
            CSimBallGuideItem.Instance.Enable(false);
        }
        m_bUseShotGuide = bEffect;
    }

    /// <summary>
    /// Fixed power is enabled when the effect turns on and left alone while it stays on. It is
    /// switched off on every call where the effect is absent.
    /// </summary>
    private void SetPowerFixedItem()
    {
        bool bEffect = GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_POWER_GUIDE) > 0;
        if(bEffect && !m_bUsePowerFixed)
        {
            CGauge.Instance.SerPowerFixedUse(true);
        }
        else if(bEffect && m_bUsePowerFixed)
        {
            // pass
        }
        else
        {
            CGauge.Instance.SerPowerFixedUse(false);
        }
        m_bUsePowerFixed = bEffect;
    }

    public bool IsUseMuligun()
    {
        return m_blnMuligun;
    }

    public bool IsUsePuttingGuide()
    {
        return m_bUsePuttingGuide;
    }

    public bool IsUseShotGuide()
    {
        return m_bUseShotGuide;
    }

	public float GetClubDist()
	{
		return GetClubDist(m_eClubType);
	}

	public float GetClubDist(gs.CLUBTYPE clubtype)
	{
		return m_fClubDist[(int)clubtype];
	}

	/// <summary>
	/// Builds m_fClubDist for every club from the ability-based distance. Skill changes come first,
	/// then club options and item bonuses. Putters skip all changes. Tutorials restore the base
	/// value so that shot distances come out exact.
	/// </summary>
	public void SetClubDist()
	{
		for (int i = 0; i < (int)gs.CLUBTYPE.CT_COUNT; ++i)
		{
			gs.CLUBTYPE clubtype = (gs.CLUBTYPE)i;
            
		    float dist  = GetClubPhysicalDist(clubtype);
			float orig	= GetClubPhysicalDist(clubtype);
			
			if (CUtil.Instance.GetClubGroup(clubtype) == NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER)
			{
			}
			else
			{
				if (IsSkillUse())
				{
					CSkill cSkill					= GetCurSkillInfo();
				
					CSkillLevel cSkillLevel			= GetCurSkillLevelInfo();
					
					if (cSkill.m_eSkillDistanceType == gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_FIXEDMETER)
					{
						// FIXEDMETER replaces the distance only for clubs the skill level allows.
						// Other clubs keep their normal distance.
						if (cSkillLevel.m_bAvailableClub[i])
						{
							dist = cSkillLevel.m_fFixedDist;
						}
					}
					else if (cSkill.m_eSkillDistanceType == gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_FIXEDPERCENT)
					{
						dist = dist * cSkillLevel.m_fFixedDistPercent * 0.01f;
					}
					else if (cSkill.m_eSkillDistanceType == gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_NORMAL)
					{
						// NORMAL skills add a percentage. For example, a 200 m club with 10% added
						// becomes 220 m.
						dist += dist * cSkillLevel.m_fAddedDistancePercent * 0.01f;
					}
				}


                if(Singleton<RoomManager>.Instance.IsGambleMatchMode() == false)
                {
                    
                    if (m_bMyPlayer)
                    {
                        dist += Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionDistanceCount(clubtype);
                        // The option ratio applies after the flat option count, so the ratio also
                        // scales the added metres. For example, 200 + 10 = 210, and then at a
                        // ratio of 0.05 it becomes 220.5.
                        dist += dist * Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionDistanceRatio(clubtype);
                    }


                    if (m_bIsTShot)
                    {
                        dist += GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_T_SHOT_UP);
                    }
                    
                    dist += GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_DIST_UP);
                    
                }
				
            }

            if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode() == true ||
                Singleton<RoomManager>.Instance.CurTournament != null && Singleton<QuestManager>.Instance.IsTutorialTournament(Singleton<RoomManager>.Instance.CurTournament.ID) == true)
            {
                // 이건 튜토리얼 스킬을 위해 샷 거리를 딱 떨어지게 만들어야함.
                dist = orig;
            }

			// Each club is capped at 1 m below the previous club, which keeps the array strictly
			// decreasing in club order. For example, if 1W is 230 m and the next club computes 235
			// m, the next club becomes 229 m.
			if (i > 0)
			{
				m_fClubDist[i] = Mathf.Min(dist, m_fClubDist[i-1] - 1.0f);
			}
			else
			{
				m_fClubDist[i] = dist;
			}
		}

		// SetHolePercent divides by the current club's distance, so it must run after the array is
		// filled.
		SetHolePercent();
	}

	public float GetMaxClubDist()
	{
		return GetMaxClubDist(m_eClubType);
	}

	public float GetMaxClubDist(gs.CLUBTYPE clubtype)
	{
		return m_fMaxClubDist[(int)clubtype];
	}

	/// <summary>
	/// Uses the same steps as SetClubDist but starts from the ability maximum. Unlike SetClubDist,
	/// the club option and item bonuses apply in gamble mode too, and tutorials do not restore the
	/// base value.
	/// </summary>
	public void SetMaxClubDist()
	{
		for (int i = 0; i < (int)gs.CLUBTYPE.CT_COUNT; ++i)
		{
			gs.CLUBTYPE clubtype	 = (gs.CLUBTYPE)i;			
			
			float dist				= GetMaxClubPhysicalDist(clubtype);
			
			if (CUtil.Instance.GetClubGroup(clubtype) == NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER)
			{
			}
			else
			{
				if (IsSkillUse())
				{
					CSkill cSkill				= GetCurSkillInfo();
					
					CSkillLevel cSkillLevel		= GetCurSkillLevelInfo();
					
					if (cSkill.m_eSkillDistanceType == gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_FIXEDMETER)
					{
						if (cSkillLevel.m_bAvailableClub[i])
						{
							dist = cSkillLevel.m_fFixedDist;
						}
					}
					else if (cSkill.m_eSkillDistanceType == gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_FIXEDPERCENT)
					{
						dist = dist * cSkillLevel.m_fFixedDistPercent * 0.01f;
					}
					else if (cSkill.m_eSkillDistanceType == gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_NORMAL)
					{
						dist += dist * cSkillLevel.m_fAddedDistancePercent * 0.01f;
					}
				}
				
				if (m_bMyPlayer)
				{
					dist += Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionDistanceCount(clubtype);
					dist += dist * Singleton<RoomManager>.Instance.MyPlayer.m_sClubOptionTypeGroup.GetClubOptionDistanceRatio(clubtype);
				}
				
				if (m_bIsTShot)
				{
					dist += GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_T_SHOT_UP);
				}
				
				dist += GetUseItemEffectValue(NetMessage.eITEM_EFFECT_TYPE.IET_DIST_UP);
				
			}
			
			if (i > 0)
			{
				m_fMaxClubDist[i] = Mathf.Min(dist, m_fMaxClubDist[i-1] - 1.0f);
			}
			else
			{
				m_fMaxClubDist[i] = dist;
			}
		}
		
		SetHolePercent();
	}

	public void SetHolePercent()
	{
		// Gives the XZ distance to the hole as a percentage of the current club's distance. For
		// example, 150 m with a 200 m club gives 75.
		m_fHolePercent = (CUtilPlugin.Instance.GetDistXZ(m_pTerrain.GetHolePos(), m_sBallSourcePosition) * 100.0f) / GetClubDist();
	}

	private float GetClubPhysicalDist()
	{
		return GetClubPhysicalDist(m_eClubType);		
	}

	/// <summary>
	/// CT_COUNT returns 0. Putters use their fixed minimum distance. Other clubs map the driver
	/// distance linearly from the 1W min–max range into this club's range. For example, if 1W spans
	/// 200–300 and the driver reaches 250, a club spanning 100–150 gets 125.
	/// </summary>
	private float GetClubPhysicalDist(gs.CLUBTYPE clubtype)
	{
		if (clubtype == gs.CLUBTYPE.CT_COUNT)
		{
			return 0;
		}
		
		float dist = 0;		
		
		NetMessage.eEQ_CLUB_TYPE eClubGroup = CUtil.Instance.GetClubGroup(clubtype);
		
		if (eClubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER)
		{
			dist = gs.CConst.CLUBMINDIST[(int)clubtype];
		}
		else
		{
			
			//캐디들이 주는 힌트클럽을 계산하기위해 거리 계산 (어차피 능력치에 의해 정해진 자기 거리를 사용하므로 거리가 짧아서 필요없다해도 10은 나오게 됨)

			float fDriverDist = GetAbilityDriverDistanceMeter();
		    dist = (fDriverDist - gs.CConst.CLUBMINDIST[(int)gs.CLUBTYPE.CT_1W]) * (gs.CConst.CLUBMAXDIST[(int)clubtype] - gs.CConst.CLUBMINDIST[(int)clubtype])  / (gs.CConst.CLUBMAXDIST[(int)gs.CLUBTYPE.CT_1W] - gs.CConst.CLUBMINDIST[(int)gs.CLUBTYPE.CT_1W]) + gs.CConst.CLUBMINDIST[(int)clubtype];
		}
		
		
		return dist;
	}

	private float GetMaxClubPhysicalDist(gs.CLUBTYPE clubtype)
	{
		if (clubtype == gs.CLUBTYPE.CT_COUNT)
		{
			return 0;
		}
		
		float dist = 0;		
		
		NetMessage.eEQ_CLUB_TYPE eClubGroup = CUtil.Instance.GetClubGroup(clubtype);
		
		if (eClubGroup == NetMessage.eEQ_CLUB_TYPE.EQ_PUTTER)
		{
			dist = gs.CConst.CLUBMINDIST[(int)clubtype];
		}
		else
		{
			
			//캐디들이 주는 힌트클럽을 계산하기위해 거리 계산 (어차피 능력치에 의해 정해진 자기 거리를 사용하므로 거리가 짧아서 필요없다해도 10은 나오게 됨)

			float fDriverDist = GetAbilityDriverDistanceMeterMax();
		    dist = (fDriverDist - gs.CConst.CLUBMINDIST[(int)gs.CLUBTYPE.CT_1W]) * (gs.CConst.CLUBMAXDIST[(int)clubtype] - gs.CConst.CLUBMINDIST[(int)clubtype])  / (gs.CConst.CLUBMAXDIST[(int)gs.CLUBTYPE.CT_1W] - gs.CConst.CLUBMINDIST[(int)gs.CLUBTYPE.CT_1W]) + gs.CConst.CLUBMINDIST[(int)clubtype];
		}
		
		return dist;	
	}

	/// <summary>
	/// This is the expected carry for the current gauge power. For example, a 200 m club at 80%
	/// power gives 160 m.
	/// </summary>
	public float GetHitDist()
	{
		return GetClubDist() * CGauge.Instance.GetPowerPercent() *0.01f;
	}

	public float GetTransparency()
	{
		return m_fPlayerTransparency;
	}

	/// <summary>
	/// An IK failure forces 0.1 whatever the request. If the value is unchanged, nothing is done
	/// and the renderers are not reapplied. The value is stored only after every skinned and plain
	/// renderer has been updated.
	/// </summary>
	public void SetTransparency(float transparency)
	{
		if (m_bPlayerIKFail)
		{
			transparency = 0.1f;
		}
		
		if (m_fPlayerTransparency == transparency)
		{
			return;
		}
		
		foreach (Renderer renderer in m_pPlayerSkinnedMeshRenderer)
		{
			SetTransparencyRenderer(renderer, transparency);
		}
		
		
		foreach (Renderer renderer in m_pPlayerMeshRenderer)
		{
			SetTransparencyRenderer(renderer, transparency);
		}

		m_fPlayerTransparency = transparency;
	}

	#endregion	//SetCondition
}
