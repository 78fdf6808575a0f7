/*
 * Loads driving and stat tuning from the GAMEDATA/StatData XML the first time Instance is read,
 * and turns a player's four short ability values into shot figures. Parse first copies the
 * StatData attributes into the float fields, then builds one AbilityData per level band; the
 * calculation methods read those fields. Each ability array is read by position: index 0 is the
 * held value, 1 and 2 are the min and max values, and 3 is the active value that feeds the stamina
 * ratio.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

public class CStatData
{
    // A box reward waits for the stat popup after the result's reward page.
    public bool m_bReserveRewardStatPopup = false;
    /// <summary>
    /// Bands for the control and impact factors. The factor methods subtract MIN before adding the
    /// weighted parts, then add MIN back.
    /// </summary>
    public int STAT_CONTROLPOWER_MIN = -50;
    public int STAT_CONTROLPOWER_MAX = 50;
    public int STAT_IMPACTPOWER_MIN = -50;
    public int STAT_IMPACTPOWER_MAX = 30;

    /// <summary>
    /// Upper limit and per-point multiplier for GetAbilityAccurateShotPercent, and the top of the
    /// skill scale for GetAbilitySkill.
    /// </summary>
    public float ABILITYACCURATESHOT_MAX = 80f;
    public float ABILITYACCURATESHOT_CONST = 10f;
    public float ABILITYSKILL_MAX = 20f;

    //액티브결과가 음수일수 있다면 리턴값의 타입은 unsigned short가아닌 float이여야한다.
    //CUtil.Instance.GetMinMaxRestriction 의 파라미터도 비교하는 모든 타입이 같아야하므로 주의
    public float ABILITYACCURATESHOT_MIN;
    /// <summary>
    /// Driving-distance tuning from the StatData element: base distance, metres per stat point,
    /// metres per level, and five thresholds past which each further stat point earns less.
    /// </summary>
    public float fInitDist;
    public float fPerStat;
    public float fPerLevel;
    public float fPenalty1;
    public float fPenalty2;
    public float fPenalty3;
    public float fPenalty4;
    public float fPenalty5;

    /// <summary>
    /// Stamina_Factor is the share of a result that follows the active-to-held ratio. Stamina_Needs
    /// is the ratio at which that share counts in full.
    /// </summary>
    public float fStamina_Factor;
    public float fStamina_Needs;
    public float fAccuracy_Value;

    /// <summary>
    /// Indexed by the grade value in GetAbilitySkill, so a grade value of 15 or more is out of
    /// range.
    /// </summary>
    public float[] fSkillUse = new float[15];

    /// <summary>
    /// One entry per AbilityData element, in document order.
    /// </summary>
    public List<AbilityData> m_listAbilityData = new List<AbilityData>();

    #region Public Methods

    public CStatData()
    {
    }

    static private CStatData s_Instance = null;
    /// <summary>
    /// The first read builds the instance and runs Parse before returning it, so later callers see
    /// loaded values.
    /// </summary>
    static public CStatData Instance
    {
        get
        {            
            if (s_Instance == null)
            {
                s_Instance = new CStatData();
                s_Instance.Parse("GAMEDATA/StatData");
            }
            return s_Instance;
        }
    }

    private bool Parse(string strFile)
    {
        
        XMLDoc kXML = new XMLDoc(strFile);

        // Every StatData element overwrites the same fields, so later elements win. A value that
        // fails to parse stops the loop: fields read before it keep that element's values, and the
        // failing field is set to 0 by TryParse.
        XmlNodeList cNodeList = kXML.SelectNodes("/db/StatData_Set/StatData");
        try
        {
            foreach (XmlNode xn in cNodeList)
            {
                XmlElement xe = xn as XmlElement;

                // Accepts exponents and thousands separators under the invariant culture, so
                // "1,200.5" reads as 1200.5.
                if (!float.TryParse(xe.GetAttribute("InitDist"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fInitDist)) break;
                if (!float.TryParse(xe.GetAttribute("PerStat"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fPerStat)) break;
                if (!float.TryParse(xe.GetAttribute("PerLevel"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fPerLevel)) break;
                if (!float.TryParse(xe.GetAttribute("Penalty1"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fPenalty1)) break;
                if (!float.TryParse(xe.GetAttribute("Penalty2"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fPenalty2)) break;
                if (!float.TryParse(xe.GetAttribute("Penalty3"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fPenalty3)) break;
                if (!float.TryParse(xe.GetAttribute("Penalty4"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fPenalty4)) break;
                if (!float.TryParse(xe.GetAttribute("Penalty5"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fPenalty5)) break;

                if (!float.TryParse(xe.GetAttribute("Stamina_Fact"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fStamina_Factor)) break;
                if (!float.TryParse(xe.GetAttribute("Stamina_Needs"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fStamina_Needs)) break;
            }
        }
        catch (System.Exception e)
        {
            // Returning here skips the AbilityData section, leaving m_listAbilityData empty.
            Debug.LogError("StatData Exception : " + e);
            return false;
        }

        // AbilityData.Parse only returns true, so every band element is added unless it throws.
        cNodeList = kXML.SelectNodes("/db/AbilityData_Set/AbilityData");
        foreach (XmlNode xn in cNodeList)
        {
            XmlElement kElement = xn as XmlElement;

            AbilityData cAblityData = new AbilityData();
            if (cAblityData.Parse(kElement))
            {
                m_listAbilityData.Add(cAblityData);
            }            
        }

        return true;
    }

    /// <summary>
    /// Linear scan with both range ends inclusive. When bands overlap, the earlier one in the file
    /// wins; a level outside every band gives null.
    /// </summary>
    public AbilityData GetAbilityData(int nLevel)
    {
        for (int i=0; i < m_listAbilityData.Count; i++)
        {
            if (nLevel >= m_listAbilityData[i].m_nStartLevel &&
                nLevel <= m_listAbilityData[i].m_nEndLevel)
                return m_listAbilityData[i];
        }

        return null;
    }

    /// <summary>
    /// Distance is InitDist, plus PerLevel times the level, plus a held-stat term whose slope drops
    /// at each penalty threshold.
    /// </summary>
    public float GetAbilityDriverDistanceMeter(short[] ability, int iLevel)
    {
        float dist = fInitDist;
        float lvdist = fPerLevel * iLevel;

        short hold = ability[0];
        short active = ability[3];
  
        // A hold of 0 skips the ratio rather than divide by zero. Worked example: Stamina_Factor
        // 0.4, Stamina_Needs 1, hold 100 and active 50 give a ratio of 0.5, so stamina = 1 - 0.4 +
        // 0.4*0.5 = 0.8 and the effective hold is 80.
        float staminaFactor = hold == 0 ? 1.0f : Mathf.Min(1.0f, (float)active / ((float)hold * Instance.fStamina_Needs));
        float stamina = 1f - Instance.fStamina_Factor + Instance.fStamina_Factor * staminaFactor;
        
        float holdWithStamina = hold * stamina;

        float hdist = holdWithStamina * fPerStat;
        // Each crossed threshold lowers the slope above it, by 1/2, 1/6, 1/12, 1/20 and 1/30 of
        // PerStat. Past all five, a point still earns 1/6 of PerStat. Example: PerStat 1, Penalty1
        // 60 and effective hold 80 with no other threshold crossed give 80 - 20/2 = 70.
        if (holdWithStamina - fPenalty1 > 0) hdist -= (holdWithStamina - fPenalty1) * fPerStat / 2f;
        if (holdWithStamina - fPenalty2 > 0) hdist -= (holdWithStamina - fPenalty2) * fPerStat / 6f;
        if (holdWithStamina - fPenalty3 > 0) hdist -= (holdWithStamina- fPenalty3) * fPerStat / 12f;
        if (holdWithStamina - fPenalty4 > 0) hdist -= (holdWithStamina - fPenalty4) * fPerStat / 20f;
        if (holdWithStamina - fPenalty5 > 0) hdist -= (holdWithStamina - fPenalty5) * fPerStat / 30f;

        float ret = dist + lvdist + hdist;
        return ret;
    }   
    /// <summary>
    /// Puts maxh - hold through GetMinMaxRestriction with the impact band and weights it by 1 -
    /// Stamina_Factor. The stamina ratio, scaled to the band's 80 width, is weighted by
    /// Stamina_Factor. Example: Stamina_Factor 0.5, maxh 110, hold 100 and full stamina. The offset
    /// 10 lies inside the band, so holdVal = (10 + 50) * 0.5 = 30 and activeVal = 80 * 0.5 = 40,
    /// giving -50 + 30 + 40 = 20.
    /// </summary>
    public float GetImpactStatFactor(short[] ability)
    {
        int hold = ability[0];
        int maxh = ability[2];
        int active = ability[3];
        float holdVal = (CUtil.Instance.GetMinMaxRestriction(maxh - hold, STAT_IMPACTPOWER_MIN, STAT_IMPACTPOWER_MAX) - STAT_IMPACTPOWER_MIN) * (1.0f - Instance.fStamina_Factor);
        float activeVal = (hold == 0 ? 1f : Mathf.Min(1f, (float)active / ((float)hold * Instance.fStamina_Needs))) * (STAT_IMPACTPOWER_MAX - STAT_IMPACTPOWER_MIN) * Instance.fStamina_Factor;
        return STAT_IMPACTPOWER_MIN + holdVal + activeVal;
    }
    /// <summary>
    /// Same shape as the impact factor, but it uses minh - hold and the -50..50 control band, so
    /// the stamina part spans 100.
    /// </summary>
    public float GetControlStatFactor(short[] ability)
    {
        int hold = ability[0];
        int minh = ability[1];
        int active = ability[3];        
        float holdVal = (CUtil.Instance.GetMinMaxRestriction(minh-hold, STAT_CONTROLPOWER_MIN, STAT_CONTROLPOWER_MAX) - STAT_CONTROLPOWER_MIN) * (1.0f - Instance.fStamina_Factor);
        float activeVal = (hold == 0 ? 1f : Mathf.Min(1f, (float)active / ((float)hold * Instance.fStamina_Needs))) * (STAT_CONTROLPOWER_MAX - STAT_CONTROLPOWER_MIN) * Instance.fStamina_Factor;
        return STAT_CONTROLPOWER_MIN + holdVal + activeVal;
    }
    /// <summary>
    /// Takes how far the held value sits below the midpoint of min and max, times
    /// ABILITYACCURATESHOT_CONST, restricted to the MIN..MAX range. Example: min 40, max 60 and
    /// hold 48 give (50 - 48) * 10 = 20.
    /// </summary>
    public float GetAbilityAccurateShotPercent(short[] ability)
    {
        float ability_hold = (float)ability[0];
        float ability_max = (float)ability[2];
        float ability_min = (float)ability[1];

        float ObPercent = CUtil.Instance.GetMinMaxRestriction(((ability_max + ability_min) / 2 - ability_hold) * ABILITYACCURATESHOT_CONST, ABILITYACCURATESHOT_MIN, ABILITYACCURATESHOT_MAX);
        return ObPercent;
    }

    /// <summary>
    /// Scales the active value against the grade's fSkillUse entry. Example: active 50,
    /// ABILITYSKILL_MAX 20 and an entry of 100 give 10.
    /// </summary>
    public float GetAbilitySkill(short[] ability, NetMessage.eCHAR_GRADE eGrade)
    {
        float ability_active = ability[3];

        float ObSkillPercent = ability_active * ABILITYSKILL_MAX / fSkillUse[(int)eGrade];
        return ObSkillPercent;
    }
    #endregion
}
