/*
 * Club options are stored as entries that each hold one category and one value. Each query on an
 * entry returns that value only when the category matches and the entry's target also matches;
 * otherwise it returns zero or false. The target is an ability, pouch type, club type, skill or
 * terrain group. CClubOptionTypeGroup holds a club's entries and answers each query by summing the
 * entry results, or, for club use, by checking whether any entry allows it. The terrain query
 * reads CPhysics.Instance, so its answer depends on when it is called.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every getter checks m_eCategory first, so an entry whose category stays at the eMAXCOUNT default
/// yields zero or false from all of them.
/// </summary>
public class CClubOptionTypeEntity
{
    public System.Int32 m_nIndex;                   // 클럽특성 index (로그에 사용)
	public gs.CLUBOPTIONCATEGORY m_eCategory =  gs.CLUBOPTIONCATEGORY.eMAXCOUNT;        // category
    public System.Single m_fGetRate;                // 획득 확률 (ONE_THOUSAND_PERCENT단위)
	public System.Int32 m_nGrade;                	// 성능 등급 (값 클수록 좋음)
    public System.String m_sDescKey;            // 클럽특성 Description 텍스트를 위한 string key값

	/// <summary>
	/// MAX_COUNT is not just "unset" here: the stat count and stat ratio getters treat it as
	/// matching any ability, so an additive or rate entry left at the default applies to every
	/// ability.
	/// </summary>
	public NetMessage.eABILITY_TYPE m_eAbilityType = NetMessage.eABILITY_TYPE.MAX_COUNT;		// 능력치 종류 
	public System.Single m_fValue;			// 능력의 수량 혹은 비율
	public System.Collections.Generic.List<System.Int32> m_lstCourseID;   // 코스 index

	public gs.CLUBTYPE m_eClubType = gs.CLUBTYPE.CT_COUNT;					// 사용 가능한 Club
	public gs.TERRAINGROUP m_eTerrainGroup = gs.TERRAINGROUP.TG_COUNT;		// 적용되는 지형 패널티 존
	public gs.SKILL m_eSkillType = gs.SKILL.SKILL_COUNT;		// 클래스 스킬 종류 
	public gs.GPSHOTRESULTTYPE m_eGPSHOTRESULTTYPE;							// 클래스 스킬 적용되는 상태
	public NetMessage.eETCITEM_TYPE m_ePouchType = NetMessage.eETCITEM_TYPE.MAX_COUNT;	// 가방 종류

	
	public CClubOptionTypeEntity()
	{
	}

	// 능력치 증가 주는 클럽 옵션
	public System.Int16 GetClubOptionStatCount( NetMessage.eABILITY_TYPE abttype )
	{
		if (m_eCategory == gs.CLUBOPTIONCATEGORY.eSTAT_ADDITIVE )
		{
			// Example: an eSTAT_ADDITIVE entry left at MAX_COUNT with m_fValue 3.8 returns 3 for
			// any ability, because the cast truncates toward zero.
			if (m_eAbilityType == abttype
                || m_eAbilityType == NetMessage.eABILITY_TYPE.MAX_COUNT)
            {
				return (System.Int16)m_fValue;
			}
		}

		return 0;
	}

	// 능력치 비율 증가 주느 클럽 옵션
	public System.Single GetClubOptionStatRatio( NetMessage.eABILITY_TYPE abttype )
	{
		if (m_eCategory == gs.CLUBOPTIONCATEGORY.eSTAT_RATE )
		{
            if(m_eAbilityType == abttype
                || m_eAbilityType == NetMessage.eABILITY_TYPE.MAX_COUNT)
                return m_fValue;
		}

		return 0.00f;
	}

    // AI 전용 클럽 옵션 (샷게이지만 쓴다.)
    public System.Single GetClubOptionShotgaugeRatio(NetMessage.eABILITY_TYPE abttype)
    {
        // Unlike the stat getters, MAX_COUNT is no wildcard here, so the ability must match
        // exactly.
        if (m_eCategory == gs.CLUBOPTIONCATEGORY.eSTAT_BGSHOTGAUGE
            && m_eAbilityType == abttype)
        {
                return m_fValue;
        }

        return 0.00f;
    }
    
    // 가방 개수 증가 주느 클럽 옵션
	public System.Int32 GetClubOptionPouchAddCount( NetMessage.eETCITEM_TYPE abttype )
	{
		if (m_eCategory == gs.CLUBOPTIONCATEGORY.ePOUCH_COUNT )
		{
			if (m_ePouchType == abttype)
			{
				// This rounds instead of truncating, so a stored 1.6 adds 2 pouches, while the
				// stat and skill counts cut fractions off.
				return Mathf.RoundToInt(m_fValue);
			}
		}
		
		return 0;
	}

	// 사용 가능한 클럽
	public bool GetClubOptionClubUse( gs.CLUBTYPE clubtype )
	{
		if (m_eCategory == gs.CLUBOPTIONCATEGORY.eCLUB_USE )
		{
			if (m_eClubType == clubtype)
			{
				return true;
			}
		}
		
		return false;
	}

	// 클래스 스킬 발동 횟수 증가
	public System.Int32 GetClubOptionSkillCount( gs.SKILL skill )
	{
		if (m_eCategory == gs.CLUBOPTIONCATEGORY.eSKILL_COUNT )
		{
			if (m_eSkillType == skill)
			{
				return (System.Int32)m_fValue;
			}
		}
		
		return 0;
	}

	// 비거리 수량 증가
	public System.Single GetClubOptionDistanceCount( gs.CLUBTYPE clubtype )
	{
		// eCLUB_PRECISION feeds the flat distance and eCLUB_CONTROL the distance ratio. Both read
		// m_eClubType, the same field eCLUB_USE checks, so one entry serves only one of these
		// categories.
		if (m_eCategory == gs.CLUBOPTIONCATEGORY.eCLUB_PRECISION )
		{
			if (m_eClubType == clubtype)
			{
				return m_fValue;
			}
		}
		
		return 0.00f;
	}
	
	// 비거리 비율 증가
	public System.Single GetClubOptionDistanceRatio( gs.CLUBTYPE clubtype )
	{
		if (m_eCategory == gs.CLUBOPTIONCATEGORY.eCLUB_CONTROL )
		{
			if (m_eClubType == clubtype)
			{
				return m_fValue;
			}
		}
		
		return 0.00f;
	}

	// 지형 패널티 감소
	public System.Single GetClubOptionPenaltyRatio()
	{
		if (m_eCategory == gs.CLUBOPTIONCATEGORY.eTERRAIN_NULLIFY )
		{
			// The entry is compared against the singleton's current terrain group on every call,
			// so it yields m_fValue on one terrain and 0 on another.
			if (m_eTerrainGroup == CPhysics.Instance.GetCurTerrainGroup())
			{
				return m_fValue;
			}
		}
		
		return 0.00f;
	}
}

/// <summary>
/// Each query walks every entry in list order, except the club-use check; an empty list yields 0 or
/// false.
/// </summary>
public class CClubOptionTypeGroup
{
    public System.Collections.Generic.List<CClubOptionTypeEntity> m_sClubOptionType = new List<CClubOptionTypeEntity>();


    public CClubOptionTypeGroup()
    {
    }

    // 능력치 증가 주는 클럽 옵션
    public System.Int16 GetClubOptionStatCount(NetMessage.eABILITY_TYPE abttype)
    {
        // Each entry adds its already truncated value, so entries of 2.9 and 1.9 for the same
        // ability total 3, not 4.
        System.Int16 nCount = 0;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            nCount += clubOptionType.GetClubOptionStatCount(abttype);
        }

        return nCount;
    }

    // 능력치 비율 증가 주는 클럽 옵션
    public System.Single GetClubOptionStatRatio(NetMessage.eABILITY_TYPE abttype)
    {
        System.Single fRatio = 0.00f;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            fRatio += clubOptionType.GetClubOptionStatRatio(abttype);
        }

        return fRatio;
    }


    // AI 전용 클럽 옵션 (샷게이지만 쓴다.)
    public System.Single GetClubOptionShotgaugeRatio(NetMessage.eABILITY_TYPE abttype)
    {
        System.Single fRatio = 0.00f;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            fRatio += clubOptionType.GetClubOptionShotgaugeRatio(abttype);
        }

        return fRatio;
    }

    // 가방 개수 증가 주는 클럽 옵션
    public System.Int32 GetClubOptionPouchAddCount(NetMessage.eETCITEM_TYPE abttype)
    {
        System.Int32 nIndex = 0;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            nIndex += clubOptionType.GetClubOptionPouchAddCount(abttype);
        }

        return nIndex;
    }

    // 사용 가능한 클럽
    public bool GetClubOptionClubUse(gs.CLUBTYPE clubtype)
    {
        bool bUse = false;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            // Once an entry reports true, the remaining entries are not queried, so the result is
            // true if any entry is an eCLUB_USE for this club type.
            if (bUse == false)
            {
                bUse = clubOptionType.GetClubOptionClubUse(clubtype);
            }
        }

        return bUse;
    }

    // 클래스 스킬 발동 횟수 증가
    public System.Int32 GetClubOptionSkillCount(gs.SKILL skill)
    {
        System.Int32 nIndex = 0;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            nIndex += clubOptionType.GetClubOptionSkillCount(skill);
        }

        return nIndex;
    }

    // 비거리 수량 증가
    public System.Single GetClubOptionDistanceCount(gs.CLUBTYPE clubtype)
    {
        System.Single fCount = 0.00f;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            fCount += clubOptionType.GetClubOptionDistanceCount(clubtype);
        }

        return fCount;
    }

    // 비거리 비율 증가
    public System.Single GetClubOptionDistanceRatio(gs.CLUBTYPE clubtype)
    {
        System.Single fRatio = 0.00f;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            fRatio += clubOptionType.GetClubOptionDistanceRatio(clubtype);
        }

        return fRatio;
    }

    // 지형 패널티 감소
    public System.Single GetClubOptionPenaltyRatio()
    {
        System.Single fRatio = 0.00f;

        foreach (CClubOptionTypeEntity clubOptionType in m_sClubOptionType)
        {
            fRatio += clubOptionType.GetClubOptionPenaltyRatio();
        }

        // Entry ratios are summed first and then capped at 1.0, so 0.6 and 0.7 on the current
        // terrain give 1.0, not 1.3. There is no lower bound, so a negative sum is returned
        // unchanged.
        return Mathf.Min( 1.00f, fRatio);
    }
}
