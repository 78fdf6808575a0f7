/*
 * Holds two kinds of gamble-match table rows read from XML elements: distance bands with reward
 * and box-point multipliers, and box rewards with an item, rank, count and four ability values.
 * Each class has a ParseData that reads named attributes in a fixed order. At the first bad
 * attribute it logs the raw text through LogManager and returns false, so callers must check the
 * result before using the record. Neither class resets its fields on failure, so a rejected
 * element can leave a record half filled.
 */
using NetMessage;
using System;
using System.Xml;
using UnityEngine;
using System.Globalization;


/// <summary>
/// One distance band. Its index and distance range can be set only by the constructor and
/// ParseData, while the four factor fields are public and writable by anyone.
/// </summary>
public class GambleMatchMatchingData
{
    private int m_iIndex;
    private float m_iMinDist = float.MinValue;
    private float m_iMaxDist = float.MaxValue;

    public float m_fRewardFactorEasy;        // 1 그룹이 Easy 모드
    public float m_fBoxPointFactorEasy;      // 1 그룹이 Easy 모드
    public float m_fRewardFactorHard;        // 2 그룹이 Hard 모드
    public float m_fBoxPointFactorHard;      // 2 그룹이 Hard 모드

    public GambleMatchMatchingData()
    {
        m_iIndex = 0;
        // Replaces the float extremes from the field initializers with the Int32 bounds cast to
        // float, so an unparsed band spans about -2.1e9 to 2.1e9; Int32.MaxValue becomes
        // 2147483648 as a float.
        m_iMinDist = Int32.MinValue;
        m_iMaxDist = Int32.MaxValue;

        m_fRewardFactorEasy = 0;
        m_fBoxPointFactorEasy = 0;
        m_fRewardFactorHard = 0;
        m_fBoxPointFactorHard = 0;
    }

    /////////////////////////////////
    public int Index
    {
        get { return m_iIndex; }
    }

    /////////////////////////////////
    public float MinDistance
    {
        get { return m_iMinDist; }
    }

    /////////////////////////////////
    public float MaxDistance
    {
        get { return m_iMaxDist; }
    }

    ///////////////////////////////////////////////////
    public bool ParseData(XmlElement xe)
    {
        // Group_Index is read with default integer parsing under the current culture, unlike the
        // float fields below; a missing attribute fails here like any non-number.
        if (!Int32.TryParse(xe.GetAttribute("Group_Index"), out m_iIndex))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Group_Index is invalid! Group_Index = " + xe.GetAttribute("Group_Index"));
            return false;
        }

        // Distances and factors use InvariantCulture with AllowThousands, so "1,250.5" reads as
        // 1250.5 whatever the device locale. When a parse fails, the fields read before it keep
        // their new values and the failing one is left at 0, because TryParse writes zero when it
        // returns false.
        if (!float.TryParse(xe.GetAttribute("Min_Distance"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_iMinDist))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Min_Distance is invalid! Min_Distance = " + xe.GetAttribute("Min_Distance"));
            return false;
        }

        if (!float.TryParse(xe.GetAttribute("Max_Distance"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_iMaxDist))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Max_Distance is invalid! Max_Distance = " + xe.GetAttribute("Max_Distance"));
            return false;
        }

        // The Group1_ attributes fill the Easy fields and the Group2_ attributes fill the Hard
        // fields; only the attribute names carry the group number.
        if (!float.TryParse(xe.GetAttribute("Group1_Round_Reward_Factor"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fRewardFactorEasy))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Group1_Round_Reward_Factor is invalid! Group1_Round_Reward_Factor = " + xe.GetAttribute("Group1_Round_Reward_Factor"));
            return false;
        }

        if (!float.TryParse(xe.GetAttribute("Group1_Box_Point_Factor"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fBoxPointFactorEasy))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Group1_Box_Point_Factor is invalid! Group1_Box_Point_Factor = " + xe.GetAttribute("Group1_Box_Point_Factor"));
            return false;
        }

        if(!float.TryParse(xe.GetAttribute("Group2_Round_Reward_Factor"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fRewardFactorHard))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Group2_Round_Reward_Factor is invalid! Group2_Round_Reward_Factor = " + xe.GetAttribute("Group2_Round_Reward_Factor"));
            return false;
        }

        if (!float.TryParse(xe.GetAttribute("Group2_Box_Point_Factor"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fBoxPointFactorHard))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Group2_Box_Point_Factor is invalid! Group2_Box_Point_Factor = " + xe.GetAttribute("Group2_Box_Point_Factor"));
            return false;
        }

        return true;
    }

}

/// <summary>
/// One box reward entry: an item ID, its rank, the amount given and a per-ability value array, all
/// filled by ParseData.
/// </summary>
public class GambleMatchBoxRewardData
{
    private bool isActive = true;
    private int m_iItemID;
    private eITEM_RANK m_eItemRank = eITEM_RANK.NORMAL_RANK;  
    private int m_iAmount;
    
    private int[] m_iPICS;

    public GambleMatchBoxRewardData()
    {
        isActive = true;
    }

    public int ItemID
    {
        get { return m_iItemID; }

    }

    public bool Active
    {
        get { return isActive; }
    }

    public eITEM_RANK ItemRank
    {
        get { return m_eItemRank; }
    }

    public int Amount
    {
        get { return m_iAmount; }
    }

    /// <summary>
    /// Returns the stored array itself, so writes by a caller change this record. It is null until
    /// ParseData gets past the Count attribute.
    /// </summary>
    public int[] PICS
    {
        get { return m_iPICS; }
    }

    ///////////////////////////////////////////////////
    public bool ParseData(XmlElement xe)
    {
        if (!Int32.TryParse(xe.GetAttribute("Itemid"), out m_iItemID))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Itemid is invalid! m_iItemID = " + xe.GetAttribute("Itemid"));
            return false;
        }

        // Builds the enum name from the attribute, e.g. "normal" or "Normal" becomes
        // "NORMAL_RANK", which matches eITEM_RANK.NORMAL_RANK.
        string convertRank = xe.GetAttribute("ITEM_RANK").ToUpper() + "_RANK";
        if (!gs.XMLUtil.StringToEnum<eITEM_RANK>(convertRank, ref m_eItemRank))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] ITEM_RANK is invalid! ITEM_RANK = " + xe.GetAttribute("ITEM_RANK"));
            return false;
        }

        if (!Int32.TryParse(xe.GetAttribute("Count"), out m_iAmount))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Count is invalid! m_iAmount = " + xe.GetAttribute("Count"));
            return false;
        }

        // Sized so that ABT_SPIRIT is the last valid index. Any slot not filled from P, I, C or S
        // stays 0, and a failure partway through leaves the later slots at 0 as well.
        m_iPICS = new int[(int)eABILITY_TYPE.ABT_SPIRIT + 1];

        int iTemp = 0;

        if (!Int32.TryParse(xe.GetAttribute("P"), out iTemp))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] P is invalid! m_iPICS[eABILITY_TYPE.ABT_POWER)] = " + xe.GetAttribute("P"));
            return false;
        }

        m_iPICS[(int)eABILITY_TYPE.ABT_POWER] = iTemp;

        if (!Int32.TryParse(xe.GetAttribute("I"), out iTemp))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] I is invalid! m_iPICS[(int)eABILITY_TYPE.ABT_IMPACT)] = " + xe.GetAttribute("I"));
            return false;
        }

        m_iPICS[(int)eABILITY_TYPE.ABT_IMPACT] = iTemp;

        if (!Int32.TryParse(xe.GetAttribute("C"), out iTemp))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] C is invalid! m_iPICS[(int)eABILITY_TYPE.ABT_CONTROL)] = " + xe.GetAttribute("C"));
            return false;
        }

        m_iPICS[(int)eABILITY_TYPE.ABT_CONTROL] = iTemp;

        if (!Int32.TryParse(xe.GetAttribute("S"), out iTemp))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] S is invalid! m_iPICS[(int)eABILITY_TYPE.ABT_SPIRIT)] = " + xe.GetAttribute("S"));
            return false;
        }

        m_iPICS[(int)eABILITY_TYPE.ABT_SPIRIT] = iTemp;


        return true;
    }

}
