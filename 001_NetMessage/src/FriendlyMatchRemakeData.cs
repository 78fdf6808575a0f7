/*
 * Holds table rows for friendly match remake modes: distance-limit groups and admission fees per
 * mode, single reward rows, and the state of one room. Each ParseData reads attributes of one
 * XmlElement in a fixed order, logs the first bad attribute through LogManager and returns false,
 * so fields read before the failure keep their new values. getAvailableDistanceGroup matches the
 * player's distance, taken from GambleMatchManager, against the parsed groups. The room record is
 * built from explicit values or from a NetMessage.ROOM_INFO_V2, and its player and gallery limits
 * are looked up in FriendlyMatchRemakeMgr by game type on every read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class FriendlyMatchRemake_Distance
{
    /// <summary>
    /// Immutable pair of distance bounds; getAvailableDistanceGroup treats a bound of 0 as open on
    /// that side.
    /// </summary>
    public class Distance_Limit
    {  
        private float m_iMax = 0f; //.. 거리 최대      
        private float m_iMin = 0f; //.. 거리 최소

        public Distance_Limit(float min, float max)
        {
            m_iMax = max;
            m_iMin = min;
        }
        public float Max
        {
            get { return m_iMax; }
        }
        public float Min
        {
            get { return m_iMin; }
        }
    }
    public int Index
    {
        get { return m_iIndex; }
    }
    public gs.FRIENDLY_MATCH_REMAKE_TYPE Type
    {
        get { return m_eType; }
    }
    /// <summary>
    /// Falls back to 0 when the dictionary is null; the constructor and ParseData both set a fresh
    /// dictionary.
    /// </summary>
    public int Count
    {
        get
        {
            if (m_dicDistance == null) return 0;
            return m_dicDistance.Count;
        }
    }

    private int m_iIndex = 0;
    /// <summary>
    /// Stays at the MAX value until ParseData resolves a ModeID.
    /// </summary>
    private gs.FRIENDLY_MATCH_REMAKE_TYPE m_eType = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_MAX;
    //.. 가능한 인덱스 리스트
    private Dictionary<NetMessage.eFRIENDLY_DISTANCE, Distance_Limit> m_dicDistance = null;

    public FriendlyMatchRemake_Distance()
    {
        // Built with the same comparer that ParseData uses when it replaces this dictionary, so
        // keys compare the same way before and after parsing.
        m_dicDistance = new Dictionary<NetMessage.eFRIENDLY_DISTANCE, Distance_Limit>(new eFRIENDLY_DISTANCEComparer());
    }

    /// <summary>
    /// Returns a new list of the group keys whose range holds the player's distance, in dictionary
    /// enumeration order; it is empty when no group matches. A 0 Min or Max counts as no lower or
    /// upper bound. For example, at distance 250 a group with Min 200 and Max 0 is kept by the
    /// third branch, while Min 0 and Max 200 fails every branch.
    /// </summary>
    public List<NetMessage.eFRIENDLY_DISTANCE> getAvailableDistanceGroup()
    {
        // Read once per call, so every group is tested against the same value.
        float myDistance = Singleton<GambleMatchManager>.Instance.GetMyDistanceWithItem();

        List<NetMessage.eFRIENDLY_DISTANCE> dist_index = new List<NetMessage.eFRIENDLY_DISTANCE>();
        dist_index.Clear();

        foreach (var item in m_dicDistance)
        {
            Distance_Limit limit = item.Value;
            // Plain inclusive range; both ends count as inside.
            if((limit.Min <= myDistance) && (limit.Max >= myDistance))
            {
                dist_index.Add(item.Key);
            }
            else if (limit.Min == 0 && limit.Max >= myDistance)
            {
                dist_index.Add(item.Key);
            }
            else if (limit.Min <= myDistance && limit.Max == 0)
            {
                dist_index.Add(item.Key);
            }
            else if (limit.Min == 0 && limit.Max == 0)
            {
                dist_index.Add(item.Key);
            }
        }
        return dist_index;
    }

    /// <summary>
    /// Returns null rather than throwing when the key was not parsed, so callers must check.
    /// </summary>
    public Distance_Limit getDistance(NetMessage.eFRIENDLY_DISTANCE index)
    {
        if(m_dicDistance.ContainsKey(index)) return m_dicDistance[index];
        return null;
    }

    /// <summary>
    /// Builds the mode enum name by upper-casing ModeID and adding the FRIENDLY_MATCH_REMAKE_TYPE_
    /// prefix, so "abc" is looked up as FRIENDLY_MATCH_REMAKE_TYPE_ABC. It then reads four Max/Min
    /// pairs into the distance dictionary.
    /// </summary>
    public bool ParseData(XmlElement xe)
    {
        if (!gs.XMLUtil.StringToEnum<gs.FRIENDLY_MATCH_REMAKE_TYPE>("FRIENDLY_MATCH_REMAKE_TYPE_" + xe.GetAttribute("ModeID").ToUpper(), ref m_eType))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] ModeID is invalid! m_eType = " + xe.GetAttribute("ModeID"));
            return false;
            
        }
        // A new dictionary replaces the old one, so parsing again drops the groups from any
        // earlier call.
        m_dicDistance = new Dictionary<NetMessage.eFRIENDLY_DISTANCE, Distance_Limit>(new eFRIENDLY_DISTANCEComparer());
        m_dicDistance.Clear();

        float distanceMax = 0f;
        float distanceMin = 0f;
        //.. Limit Max value of index (Distance ~)
        for (int i = 1; i < 5; ++i)
        {
            // Invariant culture with AllowThousands accepts "1,500.5" as 1500.5 whatever the
            // device locale.
            if (!float.TryParse(xe.GetAttribute("Distance_Max" + i), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out distanceMax))
            {
                Singleton<LogManager>.Instance.LogError("ParseData Error] Distance_Max + " + i + " is invalid! distanceMax = " + xe.GetAttribute("Distance_Max" + i));
                return false;
            }
            if (!float.TryParse(xe.GetAttribute("Distance_Min" + i), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out distanceMin))
            {
                Singleton<LogManager>.Instance.LogError("ParseData Error] Distance_Min + " + i + " is invalid! distanceMin = " + xe.GetAttribute("Distance_Min" + i));
                return false;
            }

            Distance_Limit limit = new Distance_Limit(distanceMin, distanceMax);

            // Skips index i when the cast value i - 1 is already a key.
            if (m_dicDistance.ContainsKey((NetMessage.eFRIENDLY_DISTANCE)(i - 1)))
            {
                continue;
            }

            NetMessage.eFRIENDLY_DISTANCE dtype = (NetMessage.eFRIENDLY_DISTANCE)0;
            // The key that is added is resolved by the enum name FRIENDLY_DIST_ plus i, not by the
            // cast used in the check above.
            gs.XMLUtil.StringToEnum<NetMessage.eFRIENDLY_DISTANCE>("FRIENDLY_DIST_" + i, ref dtype);

            m_dicDistance.Add(dtype, limit);
        }

        return true;
    }
}

/// <summary>
/// Entry fee for one mode: which fee type is charged and how much of it.
/// </summary>
public class FriendlyMatchRemake_Admission
{
    public int Index
    {
        get { return m_iIndex; }
    }
    public gs.FRIENDLY_MATCH_REMAKE_TYPE Type
    {
        get { return m_eType; }
    }
    public gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE FeeType
    {
        get { return m_eFeeType;  }
    }
    public int FeeAmount
    {
        get { return m_iFeeAmount;  }
    }

    private int m_iIndex = 0;
    private gs.FRIENDLY_MATCH_REMAKE_TYPE m_eType = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_MAX;
    private gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE m_eFeeType = gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE.FEE_TYPE_MAX;
    private int m_iFeeAmount = 0; //.. 참가비 차감 단위

    /// <summary>
    /// Reads three attributes in order. ModeID takes the FRIENDLY_MATCH_REMAKE_TYPE_ prefix,
    /// Admission_Type is upper-cased and takes the FEE_TYPE_ prefix, and Admission_Count must be an
    /// integer.
    /// </summary>
    public bool ParseData(XmlElement xe)
    {
        if (!gs.XMLUtil.StringToEnum<gs.FRIENDLY_MATCH_REMAKE_TYPE>("FRIENDLY_MATCH_REMAKE_TYPE_" + xe.GetAttribute("ModeID").ToUpper(), ref m_eType))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] ModeID is invalid! m_eType = " + xe.GetAttribute("ModeID"));
            return false;
        }
        if(!gs.XMLUtil.StringToEnum<gs.FRIENDLY_MATCH_REMAKE_FEE_TYPE>("FEE_TYPE_" + xe.GetAttribute("Admission_Type").ToUpper(), ref m_eFeeType))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Admission_Type is invalid! m_eFeeType = " + xe.GetAttribute("Admission_Type"));
            return false;
        }
        // int.TryParse writes 0 into the field on failure, so a bad count leaves FeeAmount at 0 as
        // well as returning false.
        if (!int.TryParse(xe.GetAttribute("Admission_Count"), out m_iFeeAmount))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Admission_Count is invalid! m_iFeeAmount = " + xe.GetAttribute("Admission_Count"));
            return false;
        }
        return true;
    }
}

/// <summary>
/// One reward row tied to a player count, with a reward type, a value and an amount.
/// </summary>
public class FriendlyMatchRemake_SingleReward
{
    public int Index
    {
        get { return m_iIndex; }
    }
    public int PlayerCount
    {
        get { return m_iPlayerCount; }
    }
    public gs.FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE RewardType
    {
        get { return m_eRewardType; }
    }
    public int RewardValue
    {
        get { return m_iRewardValue; }
    }
    public int RewardAmount
    {
        get { return m_iRewardAmount; }
    }

    private int m_iIndex = 0;
    private int m_iPlayerCount = 0;
    private gs.FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE m_eRewardType = gs.FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE.FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE_MAX;
    private int m_iRewardValue = 0;
    private int m_iRewardAmount = 0;

    /// <summary>
    /// Parses nReward_Index, nPlayer_Count, Reward_Type, Reward_Value and Reward_Count in that
    /// order and stops at the first invalid one. A failed int.TryParse sets its out field to 0
    /// before returning false.
    /// </summary>
    public bool ParseData(XmlElement xe)
    {
       
        if (!int.TryParse(xe.GetAttribute("nReward_Index"), out m_iIndex))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] nReward_Index is invalid! m_iIndex = " + xe.GetAttribute("nReward_Index"));
            return false;
        }
        if (!int.TryParse(xe.GetAttribute("nPlayer_Count"), out m_iPlayerCount))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] nPlayer_Count is invalid! m_iPlayerCount = " + xe.GetAttribute("nPlayer_Count"));
            return false;
        }
        // The attribute is upper-cased and prefixed to match the enum member name.
        if(!gs.XMLUtil.StringToEnum<gs.FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE>("FRIENDLY_MATCH_REMAKE_SINGLE_REWARD_TYPE_" + xe.GetAttribute("Reward_Type").ToUpper(), ref m_eRewardType))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Reward_Type is invalid! m_eRewardType = " + xe.GetAttribute("Reward_Type"));
            return false;
        }
        if (!int.TryParse(xe.GetAttribute("Reward_Value"), out m_iRewardValue))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Reward_Value is invalid! m_iRewardValue = " + xe.GetAttribute("Reward_Value"));
            return false;
        }
        if (!int.TryParse(xe.GetAttribute("Reward_Count"), out m_iRewardAmount))
        {
            Singleton<LogManager>.Instance.LogError("ParseData Error] Reward_Count is invalid! m_iRewardAmount = " + xe.GetAttribute("Reward_Count"));
            return false;
        }
        return true;
    }
}

#region RoomInfo

//INFO V2
public class FriendlyMatchRemake_RoomInfo
{
    public FriendlyMatchRemake_RoomInfo()
    {
    }

    /// <summary>
    /// Builds a room from explicit values; the channel index always starts at 0 and can be set
    /// later through ChennalIndex.
    /// </summary>
    public FriendlyMatchRemake_RoomInfo(int roomIdx, gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, int courseIdx, int holecnt, int tee, int distanceIdx, int currplayercnt, int currgallerycnt, Boolean gallery, Boolean publish, Boolean noitem, Boolean noskill)
    {
        m_iIndex = roomIdx;
        m_eGameType = gametype;
        m_iChennalIndex = 0;
        m_iCourseIndex = courseIdx;
        m_iHoleCount = holecnt;
        m_iTee = tee;
        m_iDistanceLimitIdx = distanceIdx;
        m_iCurrPlayerCnt = currplayercnt;
        m_iCurrGalleryCnt = currgallerycnt;
        m_bGallery = gallery;
        m_bPublish = publish;
        m_bNoItem = noitem;
        m_bNoSkill = noskill;
    }

    /// <summary>
    /// Builds a room from a network message. gameMode is cast straight to the enum, so the numeric
    /// values on both sides must match. itemUse and skillUse are negated into NoItem and NoSkill,
    /// and the gallery count stays 0.
    /// </summary>
    public FriendlyMatchRemake_RoomInfo(int roomID, int channelID, int playercnt, NetMessage.ROOM_INFO_V2 roominfo)
    {
        m_iIndex = roomID;
        m_iChennalIndex = channelID;
        m_eGameType = (gs.FRIENDLY_MATCH_REMAKE_TYPE)roominfo.gameMode;
        m_iCourseIndex = roominfo.courseId;
        m_iHoleCount = roominfo.holeCount;
        m_iTee = roominfo.teeId;
        m_iDistanceLimitIdx = roominfo.distanceId;
        m_iCurrPlayerCnt = playercnt;
        m_bGallery = roominfo.observe;
        m_bPublish = roominfo.publicRoom;
        m_bNoItem = !roominfo.itemUse;
        m_bNoSkill = !roominfo.skillUse;

    }

    public int Index
    {
        set { m_iIndex = value; }
        get { return m_iIndex; }
    }
    public gs.FRIENDLY_MATCH_REMAKE_TYPE GameType
    {
        set { m_eGameType = value; }
        get { return m_eGameType; }
    }
    public int ChennalIndex
    {
        set { m_iChennalIndex = value; }
        get { return m_iChennalIndex; }
    }
    public int CourseIndex
    {
        get { return m_iCourseIndex; }
    }
    public int CurrPlayerCnt
    {
        get { return m_iCurrPlayerCnt; }
    }
    /// <summary>
    /// Looked up from the mode data on every read and also stored in m_iMaxPlayerCnt. It returns 0
    /// when the game type has no data and leaves the stored value unchanged in that case.
    /// </summary>
    public int MaxPlayerCnt
    {
        get
        {
            FriendlyMatchRemake remake = Singleton<FriendlyMatchRemakeMgr>.Instance.GetGameTypeData(m_eGameType);
            if (remake == null) return 0;


            m_iMaxPlayerCnt = remake.JoinMax;
            return m_iMaxPlayerCnt;
        }
    }
    public int CurrGalleryCnt
    {
        get { return m_iCurrGalleryCnt;  }
    }
    /// <summary>
    /// Same lookup as MaxPlayerCnt, using MaxGallery from the mode data.
    /// </summary>
    public int MaxGalleryCnt
    {
        get
        {
            FriendlyMatchRemake remake = Singleton<FriendlyMatchRemakeMgr>.Instance.GetGameTypeData(m_eGameType);
            if (remake == null) return 0;

            m_iMaxGalleryCnt = remake.MaxGallery;
            return m_iMaxGalleryCnt;
        }
    }
    public int HoleCount
    {
        get { return m_iHoleCount; }
    }
    public int Tee
    {
        get { return m_iTee; }
    }
    public int DistanceLimitIndex
    {
        get { return m_iDistanceLimitIdx; }
    }
    public Boolean Gallery
    {
        get { return m_bGallery; }
    }
    public Boolean Publish
    {
        get { return m_bPublish; }
    }
    public Boolean NoItem
    {
        get { return m_bNoItem; }
    }
    public Boolean NoSkill
    {
        get { return m_bNoSkill; }
    }

    public void SetRoomState(int channelID, int playercnt)
    {

    }

    int m_iIndex = 0;
    /// <summary>
    /// Defaults to enum value 0 here, while the other classes in this file default to the MAX
    /// member.
    /// </summary>
    gs.FRIENDLY_MATCH_REMAKE_TYPE m_eGameType = (gs.FRIENDLY_MATCH_REMAKE_TYPE)0;
    int m_iChennalIndex = 0;
    int m_iCourseIndex = 0;
    int m_iCurrPlayerCnt = 0;
    int m_iMaxPlayerCnt = 0;
    int m_iCurrGalleryCnt = 0;
    int m_iMaxGalleryCnt = 0;
    int m_iHoleCount = 0;
    int m_iTee = 0;
    int m_iDistanceLimitIdx = 0;
    Boolean m_bGallery = false;
    Boolean m_bPublish = false;
    Boolean m_bNoItem = false;
    Boolean m_bNoSkill = false;
}

#endregion
