/*
 * Computes a simulated score for one hole from several additive factors read from data tables.
 * ParseCsv fills the hole table from semicolon-separated text with a header row. Parse reads
 * player, random and item factors from XML, along with a min and max bound for each factor kind.
 * Both must run before any calculation: unset bounds are zero, and the clamps then return 0. Each
 * Cal method produces one clamped factor, and CalResult adds them, rounds the sum and clamps it to
 * the hole's score range for the chosen tee position.
 */
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

using gs;
using gs.ai;


public class SimulManager : Singleton<SimulManager>
{
    enum FACTOR_MIN_MAX
    {
        eHoleFactor,
        eRandomFactor,
        ePlayerFactor,
        eItemFactor,
        eFriendFactor,
        eFACTOR_MIN_MAX
    }
    // 홀 팩터
    Dictionary<int, HoleFactor> m_dicHoleFactor = new Dictionary<int, HoleFactor>();
    Dictionary<PlayerFactor.PLAYER_FACTOR_TYPE, PlayerFactor> m_dicPlayerFactor = new Dictionary<PlayerFactor.PLAYER_FACTOR_TYPE, PlayerFactor>();
    RandomFactor m_RandomFactor = new RandomFactor();
    ItemFactor m_ItemFactor = new ItemFactor();

    /// <summary>
    /// Lower and upper bound per factor kind, indexed by FACTOR_MIN_MAX and filled by Parse.
    /// </summary>
    float[] mFactorMin = new float[(int)FACTOR_MIN_MAX.eFACTOR_MIN_MAX];
    float[] mFactorMax = new float[(int)FACTOR_MIN_MAX.eFACTOR_MIN_MAX];
    /// <summary>
    /// Maps header column names to their column index. It is static and rebuilt by each MakeKeyList
    /// call, so GetAttribute reads against the last header parsed.
    /// </summary>
    static Dictionary<string, int> mKeyMapper = new Dictionary<string, int>();
    /// <summary>
    /// Packs preset and hole into one key, e.g. preset 3 and hole 7 give 307. Keys stay distinct
    /// only while iHole is within 0 to 99.
    /// </summary>
    int MakeHoleIndex(int iPreset, int iHole)
    {
        return iPreset * 100 + iHole;
    }

    /// <summary>
    /// Each header cell loses its first character before it is stored, so a cell "xHole" in
    /// position 1 maps "Hole" to 1. A repeated name makes Dictionary.Add throw, and an empty cell
    /// makes Substring(1) throw.
    /// </summary>
    public static void MakeKeyList(string keylist)
    {
        mKeyMapper.Clear();
        string[] keys = keylist.Split(';');
        for (int i = 0; i < keys.Length; ++i)
        {
            string lstrRevise = keys[i].Substring(1);
            mKeyMapper.Add(lstrRevise, i);
        }
    }
    /// <summary>
    /// Returns an empty string for an unknown column or for a row shorter than the header, so a
    /// numeric parse of the result fails.
    /// </summary>
    public static string GetAttribute(string[] s, string key)
    {
        if (!mKeyMapper.ContainsKey(key))
        {
            return string.Empty;
        }
        if (s.Length <= mKeyMapper[key]) return string.Empty;
        return s[mKeyMapper[key]];
    }

    public void ParseCsv(string filename)
    {
        string     strData         = XMLDoc.GetStr(filename);
        // Splitting on '\r' and '\n' separately turns each CRLF into an extra empty line. The
        // TryParse checks skip such lines, as they skip any row without a numeric preset and hole.
        string[]   word            = strData.Split(new char[] { '\r','\n' });
        MakeKeyList(word[0]);

        for (int i = 1; i < word.Length; ++i)
        {
            string[] col = word[i].Split(new char[] { ';' });

            int preIndex  = 0;
            int holeIndex = 0;

            if( !int.TryParse(GetAttribute(col, "presetIndex"), out preIndex) )
            {
                continue;
            }

            if (!int.TryParse(GetAttribute(col, "Hole"), out holeIndex))
            {
                continue;
            }

            HoleFactor kHoleFactor = new HoleFactor();
            if (!kHoleFactor.ParseCsv2(col))
            {
                continue;
            }

            // A repeated preset and hole is logged and the first row is kept. The table is never
            // cleared, so parsing a second file adds to it.
            if(m_dicHoleFactor.ContainsKey(MakeHoleIndex(preIndex, holeIndex)) )
            {
                Debug.LogError("already exist key : " + preIndex + " / " + holeIndex);
            }
            else
            {
                m_dicHoleFactor.Add(MakeHoleIndex(preIndex, holeIndex), kHoleFactor);
            }
        }
    }

    /// <summary>
    /// Returns true in every case; rows that PlayerFactor rejects are skipped.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc kDoc = new XMLDoc(strFile);

        System.Xml.XmlNodeList nodeList;

        // 유저 팩터
        nodeList = kDoc.SelectNodes("/db/playerfactor_set/playerfactor_Info");
        foreach (System.Xml.XmlNode node in nodeList)
        {
            System.Xml.XmlElement element = node as System.Xml.XmlElement;

            PlayerFactor kPlayerFactor = new PlayerFactor();
            if (!kPlayerFactor.Parse(element))
            {
                continue;
            }

            // Two accepted rows with the same player factor type make Add throw.
            m_dicPlayerFactor.Add(kPlayerFactor.m_eType, kPlayerFactor);
        }

        // 랜덤팩터
        nodeList = kDoc.SelectNodes("/db/randomfactor_set/randomfactor_info");
        foreach (System.Xml.XmlNode node in nodeList)
        {
            System.Xml.XmlElement element = node as System.Xml.XmlElement;

            // Every matching node is passed to the same shared RandomFactor instance, and the item
            // nodes below likewise go to one ItemFactor.
            m_RandomFactor.Parse(element);
        }

        // 아이템팩터
        nodeList = kDoc.SelectNodes("/db/itemfactor_set/itemfactor_info");
        foreach (System.Xml.XmlNode node in nodeList)
        {
            System.Xml.XmlElement element = node as System.Xml.XmlElement;

            m_ItemFactor.Parse(element);
        }

        // 각 팩터의 Min Max값
        nodeList = kDoc.SelectNodes("/db/Min_Max_set/Min_Max_info");
        foreach (System.Xml.XmlNode node in nodeList)
        {
            System.Xml.XmlElement element = node as System.Xml.XmlElement;

            FACTOR_MIN_MAX eType = FACTOR_MIN_MAX.eHoleFactor;
            // The attribute gets an "e" prefix to match the enum names, so "PlayerFactor" selects
            // ePlayerFactor. eType starts at eHoleFactor and keeps that value if the ref argument
            // is not assigned.
            XMLUtil.StringToEnum<FACTOR_MIN_MAX>("e" + element.GetAttribute("factor"), ref eType);

            // Convert.ToSingle uses the invariant culture, so the data uses a decimal point
            // regardless of locale.
            mFactorMin[(int)eType] = Convert.ToSingle(element.GetAttribute("min"), CultureInfo.InvariantCulture);
            mFactorMax[(int)eType] = Convert.ToSingle(element.GetAttribute("max"), CultureInfo.InvariantCulture);
        }

        return true;
    }

    public HoleFactor GetHoleFactor(int iPreset, int iHole)
    {
        int iIndex = MakeHoleIndex(iPreset, iHole);
        if (!m_dicHoleFactor.ContainsKey(iIndex))
        {
            return null;
        }

        return m_dicHoleFactor[iIndex];
    }

    public PlayerFactor GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE eType)
    {
        if (!m_dicPlayerFactor.ContainsKey(eType))
        {
            return null;
        }

        return m_dicPlayerFactor[eType];
    }

    /// <summary>
    /// Each player factor getter returns 0 when its type is absent from the table, so a missing row
    /// adds nothing to CalPlayerFactor's sum.
    /// </summary>
    public float GetDriverDistanceFactor(short[] ability, int iLevel)
    {
        PlayerFactor kPlayerFactor = GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE.ePLAYER_FACTOR_TYPE_DISTANCE);
        if (null == kPlayerFactor)
        {
            return 0;
        }

        float b = CStatData.Instance.GetAbilityDriverDistanceMeter(ability, iLevel);

        return kPlayerFactor.GetFactor(b);
    }

    public float GetSkillSumFactor(int nSkillSum)
    {
        PlayerFactor kPlayerFactor = GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE.ePLAYER_FACTOR_TYPE_SKILLSUM);
        if (null == kPlayerFactor)
        {
            return 0;
        }

        return kPlayerFactor.GetFactor(nSkillSum);
    }

    public float GetPowerFactor(short[] ability)
    {
        PlayerFactor kPlayerFactor = GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE.ePLAYER_FACTOR_TYPE_P);
        if (null == kPlayerFactor)
        {
            return 0;
        }

        return kPlayerFactor.GetFactor(ability[(int)NetMessage.ABILITY_TYPE.eABILITY_P]);
    }

    public float GetI_PFactor(short[] ability)
    {
        PlayerFactor kPlayerFactor = GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE.ePLAYER_FACTOR_TYPE_I_P);
        if (null == kPlayerFactor)
        {
            return 0;
        }

        // The input is the I_P ability minus P, which is negative when I_P is the lower of the
        // two.
        return kPlayerFactor.GetFactor((ability[(int)NetMessage.ABILITY_TYPE.eABILITY_I_P]) - (ability[(int)NetMessage.ABILITY_TYPE.eABILITY_P]));
    }

    public float GetC_PFactor(short[] ability)
    {
        PlayerFactor kPlayerFactor = GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE.ePLAYER_FACTOR_TYPE_C_P);
        if (null == kPlayerFactor)
        {
            return 0;
        }

        return kPlayerFactor.GetFactor((ability[(int)NetMessage.ABILITY_TYPE.eABILITY_C_P]) - (ability[(int)NetMessage.ABILITY_TYPE.eABILITY_P]));
    }

    public float GetStaminaFactor(short[] ability)
    {
        PlayerFactor kPlayerFactor = GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE.ePLAYER_FACTOR_TYPE_S);
        if (null == kPlayerFactor)
        {
            return 0;
        }

        return kPlayerFactor.GetFactor(ability[(int)NetMessage.ABILITY_TYPE.eABILITY_S]);
    }

    public float GetPICSFactor(short[] ability)
    {
        PlayerFactor kPlayerFactor = GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE.ePLAYER_FACTOR_TYPE_PICS);
        if (null == kPlayerFactor)
        {
            return 0;
        }

        // Sum of the four abilities P, I_P, C_P and S.
        float fValue = ability[(int)NetMessage.ABILITY_TYPE.eABILITY_P]
                     + ability[(int)NetMessage.ABILITY_TYPE.eABILITY_I_P]
                     + ability[(int)NetMessage.ABILITY_TYPE.eABILITY_C_P]
                     + ability[(int)NetMessage.ABILITY_TYPE.eABILITY_S];

        return kPlayerFactor.GetFactor(fValue);
    }

    public float GetSPFactor(short[] ability)
    {
        PlayerFactor kPlayerFactor = GetPlayerFactor(PlayerFactor.PLAYER_FACTOR_TYPE.ePLAYER_FACTOR_TYPE_S_P);
        if (null == kPlayerFactor)
        {
            return 0;
        }

        float fValue = 0;
        int iP = ability[(int)NetMessage.ABILITY_TYPE.eABILITY_P];
        int iS = ability[(int)NetMessage.ABILITY_TYPE.eABILITY_S];
        // Ratio of S to P, e.g. P 40 and S 60 give 1.5. It stays 0 unless both are positive, which
        // also rules out dividing by zero.
        if (iP > 0 && iS > 0)
        {
            fValue = (float)iS / iP;
        }

        return kPlayerFactor.GetFactor(fValue);
    }

    public float CalHoleFactor(int iPreset, int iHole, int nTeePos, short[] ability, int level, int[] skillInfo)
    {
        HoleFactor kHoleFactor = GetHoleFactor(iPreset, iHole);
        if (null == kHoleFactor)
        {
            Singleton<LogManager>.Instance.Log("[SimulError] : CalHoleFactor prset : " + iPreset + "  hole : " + iHole);
            return 0;
        }

        // nTeePos indexes the hole's arrays with no bounds check here, so an out-of-range tee
        // throws. The average score plus the weight factor is then clamped to the hole-factor
        // bounds.
        float fHolefactor = kHoleFactor.m_fAveScore[nTeePos];
        fHolefactor += kHoleFactor.GetWeightFactor(ability, level, skillInfo );
    
        fHolefactor = Mathf.Clamp(fHolefactor, mFactorMin[(int)FACTOR_MIN_MAX.eHoleFactor], mFactorMax[(int)FACTOR_MIN_MAX.eHoleFactor]);
        
        return fHolefactor;
    }

    public float CalPlayerFactor(short[] ability, int iLevel, int iSkillSum, NetMessage.eCHAR_GRADE eGrade)
    {
        float fReval = 0;

        float fA     = GetDriverDistanceFactor(ability, iLevel);
        float fB     = GetSkillSumFactor(iSkillSum);
        float fC     = GetPowerFactor(ability);
        float fD     = GetI_PFactor(ability);
        float fE     = GetC_PFactor(ability);
        float fF     = GetStaminaFactor(ability);
        float fG     = GetPICSFactor(ability);
        float fH     = GetSPFactor(ability);

        fReval = fA + fB + fC + fD + fE + fF + fG + fH;

        // An out-of-range sum is logged as an error but is still clamped and returned.
        if (fReval < mFactorMin[(int)FACTOR_MIN_MAX.ePlayerFactor] || 
            fReval > mFactorMax[(int)FACTOR_MIN_MAX.ePlayerFactor] )
        {
            Debug.LogError("Player Factor Script Weight Error");
        }

        fReval = Mathf.Clamp(fReval, mFactorMin[(int)FACTOR_MIN_MAX.ePlayerFactor], mFactorMax[(int)FACTOR_MIN_MAX.ePlayerFactor]);

        return fReval;
    }

    /// <summary>
    /// Both methods take the shared factor object's value and clamp it to that factor kind's
    /// bounds.
    /// </summary>
    public float CalRandomFactor(float fRandom)
    {
        return Mathf.Clamp(m_RandomFactor.GetRandomFactor(fRandom), mFactorMin[(int)FACTOR_MIN_MAX.eRandomFactor], mFactorMax[(int)FACTOR_MIN_MAX.eRandomFactor]);
    }

    public float CalItemFactor(NetMessage.JOIN_INFO kJoinInfo)
    {
        return Mathf.Clamp(m_ItemFactor.GetItemFactor(kJoinInfo), mFactorMin[(int)FACTOR_MIN_MAX.eItemFactor], mFactorMax[(int)FACTOR_MIN_MAX.eItemFactor]);
    }

    /// <summary>
    /// This is not a clamp: the two bounds are the possible results. With min -1 and max 1, a score
    /// of 70 against 72 returns -1, 72 against 70 returns 1, and equal scores return 0.
    /// </summary>
    public float CalFriendFactor(int nMyPreScore, int nFriendPreScore)
    {
        if( nMyPreScore < nFriendPreScore )
        {
            return mFactorMin[(int)FACTOR_MIN_MAX.eFriendFactor];
        }
        else if( nMyPreScore > nFriendPreScore )
        {
            return mFactorMax[(int)FACTOR_MIN_MAX.eFriendFactor];
        }

        return 0;
    }

    /// <summary>
    /// fRandom is compared against cumulative thresholds. With good 0.2 and bad 0.1, a roll of 0.15
    /// lowers nScore by 1, 0.25 raises it by 1, and 0.5 leaves it unchanged.
    /// </summary>
    public int CalScoreFactor(float fRandom, int nScore, float fGoodPercent, float fBadPercent)
    {
        if (fRandom < fGoodPercent)
        {
            --nScore;
        }
        else if (fRandom < fGoodPercent + fBadPercent)
        {
            ++nScore;
        }
        return nScore;
    }

    public int CalResult(int iPreset, int iHole, 
                                             float fPlayerFactor,
                                             float fHoleFactor,
                                             float fRandomFactor,
                                             float fItemFactor,
                                             float fFriendFactor, 
                                             int nTeePos )
    {
        HoleFactor kHoleFactor = GetHoleFactor(iPreset, iHole);
        if (null == kHoleFactor)
        {
            Singleton<LogManager>.Instance.Log("[SimulError] : CalResult prset : " + iPreset + "  hole : " + iHole);
            return 0;
        }

        // Math.Round below rounds halves to even, so a sum of 4.5 becomes 4 and 5.5 becomes 6.
        float fResult = (fPlayerFactor + fHoleFactor + fRandomFactor + (fItemFactor) + (fFriendFactor));



        // 컷트오프
        fResult = (float)Math.Round(fResult);

        // The sum is clamped to the tee's min and max score only when the tee index is valid;
        // otherwise the error is logged and the rounded sum is returned unclamped.
        if (nTeePos >= 0 && nTeePos < kHoleFactor.m_fMinScore.Length)
        {
            fResult = Mathf.Clamp(fResult, kHoleFactor.m_fMinScore[nTeePos], kHoleFactor.m_fMaxScore[nTeePos]);
        }
        else
        {
            Singleton<LogManager>.Instance.Log("[SimulError] : CalResult TeePos Error prset : " + iPreset + "  hole : " + iHole + "  TeePos : " + nTeePos);
        }

        return (int)fResult;
    }
}
