/*
 * Loads reward tables from the RewardData XML on first use of Instance. SingleResult and
 * MultiResult rows map a hole count to a count value in the BonusInfo dictionaries. CoinGradeInfos
 * rows append coin limits to MaxCoinList in file order. GPShotResultInfos rows give each course an
 * 18-slot point array indexed by shot-result type. GetNeedHeart picks a BonusInfo table from the
 * game type and mode, and GetGPShotResultPoint reads the per-course points. Both lookups return 0
 * when an entry is missing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class BtnBonusInfo
{
    public int ExpCoinTYPE;
    public int ExpCoinCount;
    public int GpCoinTYPE;
    public int GpCoinCount;
    public int CoinCoinTYPE;
    public int CoinCoinCount;
    /// <summary>
    /// The arguments arrive in GP, coin, EXP order, which is not the order the fields are declared
    /// in.
    /// </summary>
    public BtnBonusInfo(int gp, int gpcount, int cp, int cpcount, int exp, int expcount)
    {
        GpCoinTYPE = gp;
        GpCoinCount = gpcount;
        CoinCoinTYPE = cp;
        CoinCoinCount = cpcount;
        ExpCoinTYPE = exp;
        ExpCoinCount = expcount;
    }
}

public class CRewardData
{
    public List<BtnBonusInfo> SingleInfo = new List<BtnBonusInfo>();
    public List<BtnBonusInfo> MultiInfo = new List<BtnBonusInfo>();
    public List<int> MaxCoinList = new List<int>();

    public Dictionary<int, int[]> m_GPShotResultInfo = new Dictionary<int, int[]>();

    /// <summary>
    /// Has four slots, but Parse creates only slot 0 (single) and slot 2 (multi). The other slots
    /// stay null.
    /// </summary>
    public Dictionary<int, int>[] BonusInfo = new Dictionary<int, int>[4];

    #region singleton

    static CRewardData s_Instance = null;
    public static CRewardData Instance
    {
        get
        {
            if ( s_Instance == null )
            {
                // The instance is stored before Parse runs, so if Parse throws, later accesses get
                // the partly loaded instance.
                s_Instance = new CRewardData();
                s_Instance.Parse("GAMEDATA/RewardData");
            }
            return s_Instance;
        }
    }
    #endregion

    public bool Parse(String strFile)
    {
        XMLDoc doc = new XMLDoc(strFile, false);
        BonusInfo[0] = new Dictionary<int, int>();
        XmlNodeList nodeList = doc.SelectNodes("/db/SingleResultInfos/SingleResult_Info");

        foreach (XmlNode node in nodeList)
        {
            XmlElement element = node as XmlElement;

            int iHole = 0;
            // A missing or non-numeric attribute leaves 0, because GetAttribute returns an empty
            // string and TryParse sets 0 when it fails.
            int.TryParse(element.GetAttribute("HOLE"), out iHole);

            int iCount = 0;
            int.TryParse(element.GetAttribute("EXPGP_EXPAND_COUNT"), out iCount);
            
            // This loop is outside any try block. A repeated HOLE value makes Add throw, and that
            // exception leaves Parse.
            BonusInfo[0].Add( iHole, iCount);
        }

        BonusInfo[2] = new Dictionary<int, int>();

        nodeList = doc.SelectNodes("/db/MultiResultInfos/MultiResult_Info");

        foreach (XmlNode node in nodeList)
        {
            XmlElement element = node as XmlElement;

            int iHole = 0;
            int.TryParse(element.GetAttribute("HOLE"), out iHole);

            int iCount = 0;
            int.TryParse(element.GetAttribute("EXPGP_EXPAND_COUNT"), out iCount);
            
            BonusInfo[2].Add( iHole, iCount);
        }

        XmlNodeList maxcoinlist = doc.SelectNodes("/db/CoinGradeInfos/Grade_Limit");

        try
        {
            foreach (XmlNode node in maxcoinlist)
            {
                // A missing or non-numeric MAX_COIN_LIMIT logs the error and returns false before
                // the GP shot table is read.
                MaxCoinList.Add(int.Parse(node.Attributes["MAX_COIN_LIMIT"].Value));
            }
        }
        catch (Exception ex)
        {
            LogManager.Instance.LogUnity("CRewardData CoinGradeInfos Exception : " + ex);
            return false;
        }

        XmlNodeList gpshotlist = doc.SelectNodes("/db/GPShotResultInfos/Shot_Result");

        try
        {
            foreach (XmlNode node in gpshotlist)
            {
                int iCourseIndex = 0;
                if (int.TryParse(node.Attributes["COURSE_INDEX"].Value, out iCourseIndex) == true)
                {
                    // Tries every shot-result value from 0 to 17 and uses the enum name of each as
                    // the attribute to read.
                    for (int i = 0; i < 18; ++i)
                    {
                        gs.GPSHOTRESULTTYPE eGPSHOTRESULT = (gs.GPSHOTRESULTTYPE)i;
                        string strGPType = String.Empty;
                        if (gs.XMLUtil.EnumToString<gs.GPSHOTRESULTTYPE>(i, ref strGPType, String.Empty))
                        {
                            try
                            {
                                if (m_GPShotResultInfo.ContainsKey(iCourseIndex) == false)
                                {
                                    // The course's array is created when the first type name
                                    // converts. A repeated COURSE_INDEX row overwrites slots in
                                    // that same array.
                                    m_GPShotResultInfo.Add(iCourseIndex, new int[18]);
                                }

                                m_GPShotResultInfo[iCourseIndex][(int)eGPSHOTRESULT] = int.Parse(node.Attributes[strGPType].Value);
                            }
                            catch(Exception)
                            {
                                // One bad attribute is logged and skipped. Its slot keeps its
                                // earlier value, or 0, and the remaining types are still read.
                                Debug.LogError("CRewardData GPShotResultInfos GPType Exception : " + iCourseIndex + ", " + strGPType);
                            }
                        }
                        else
                        {
                            Debug.LogError("CRewardData GPShotResultInfos GPTypeStr Exception : " + iCourseIndex + ", " + strGPType);
                            // When a type value has no enum name, the rest of that course's types
                            // are skipped.
                            break;
                        }
                    }
                }
                else
                {
                    Debug.LogError("CRewardData GPShotResultInfos CourseIndex Exception : " + node.Attributes["COURSE_INDEX"].Value);
                }
            }
        }
        catch (Exception ex)
        {
            LogManager.Instance.LogUnity("CRewardData GPShotResultInfos Exception : " + ex);
            return false;
        }

        return true;
    }

    public int GetGPShotResultPoint( int courseindex, gs.GPSHOTRESULTTYPE gpshotresulttype )
    {
        // Returns 0 and logs the error for an unknown course or for a type value of 18 or more.
        if (m_GPShotResultInfo.ContainsKey(courseindex) && (int)gpshotresulttype < 18)
        {
            return m_GPShotResultInfo[courseindex][(int)gpshotresulttype];
        }
        else
        {
            Debug.LogError("CRewardData GetGPShotResultInfo Exception : " + courseindex + ", " + gpshotresulttype);
            return 0;
        }
    }

    public int GetNeedHeart(int iHole, gs.Tournament.GAME_TYPE eType,NetMessage.eGAME_MODE_ eMode)
    {
        // A game type with value 0, or the friend type, reads the single-play table by hole count.
        if (((int)eType == 0) || eType == gs.Tournament.GAME_TYPE.GAME_TYPE_FRIEND)
        {
            if (!BonusInfo[0].ContainsKey(iHole))
            {
                return 0;
            }

            return BonusInfo[0][iHole];
        }
        else if (eType == gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI)
        {
            if (eMode == NetMessage.eGAME_MODE_.GAME_MODE_PVP1)
            {
                // In PvP1 mode the hole count is ignored and the entry for key 3 is used. The
                // multi table is read from the slot numbered by GAME_TYPE_MULTI, and Parse fills
                // only slots 0 and 2.
                if (!BonusInfo[(int)gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI].ContainsKey(3))
                {
                    return 0;
                }

                return BonusInfo[(int)gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI][3];
            }
            else
            {
                if (!BonusInfo[(int)gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI].ContainsKey(iHole))
                {
                    return 0;
                }

                return BonusInfo[(int)gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI][iHole];
            }
        }

        // Any other game type needs 0.
        return 0;
    }
}
