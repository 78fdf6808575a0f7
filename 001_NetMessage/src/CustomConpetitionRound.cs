/*
 * Turns XML reward rows into typed reward records for competition rounds and rankings, and holds
 * room and participation state for custom competitions. Each ParseData reads attributes and builds
 * an enum name by adding a fixed prefix to the upper-cased attribute value, resolving it through
 * gs.XMLUtil.StringToEnum. It then turns the server competition type into a client game type and
 * play type through CustomConpetitionMgr, and collects up to three reward slots. A value that
 * fails to parse is logged and parsing carries on, so ParseData has no path that returns false.
 * The room classes store per-room settings taken either from explicit arguments or from a
 * NetMessage.ROOM_INFO_V2. The participation class places hourly match start times against
 * TimeManager's current time, to schedule push alarms and to report the time remaining.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

/// <summary>
/// Reward row for one host type, game/play type and scale, reached at a minimum ranking; every
/// field is set only by ParseData, and LstRewardDatas is null until ParseData has run.
/// </summary>
public class CustomConpetitionRoundNormalRewardData
{
    gs.CUSTOMCONPETITION_HOST_TYPE              m_eHostType;
    gs.FRIENDLY_MATCH_REMAKE_TYPE               m_eGameType;
    gs.PLAY_TYPE                                m_ePlayType;
    /// <summary>
    /// Holds the ScaleID attribute cast to the scale enum; a missing or non-numeric ScaleID becomes
    /// scale value 0.
    /// </summary>
    gs.CUSTOMCONPETITION_SCALE                  m_iGradeID;
    int                                         m_iRank = 0;
    List<CustomConpetitionReward>               m_lstRewardDatas = null;

    public gs.CUSTOMCONPETITION_HOST_TYPE HostType { get { return m_eHostType; } }

    public gs.FRIENDLY_MATCH_REMAKE_TYPE GameType { get { return m_eGameType; } }
    public gs.PLAY_TYPE PlayType { get { return m_ePlayType; } }

    public gs.CUSTOMCONPETITION_SCALE GradeID { get { return m_iGradeID; } }

    public int Rank { get { return m_iRank; } }

    public List<CustomConpetitionReward> LstRewardDatas { get { return m_lstRewardDatas; } }

    /// <summary>
    /// Fills every field from one XML element. Enum names are built by concatenation, so
    /// MakerForm="abc" is looked up as "CUSTOMCONPETITION_HOST_TYPE_ABC". A failed lookup or number
    /// parse is logged and does not stop the remaining attributes from being read.
    /// </summary>
    public bool ParseData(XmlElement xe)
    {
        // ToUpper lets the XML use any letter case for the enum suffix; on a failed lookup the
        // error is only logged and the host type field is left to whatever StringToEnum did with
        // it.
        if(false == gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_HOST_TYPE>("CUSTOMCONPETITION_HOST_TYPE_" + xe.GetAttribute("MakerForm").ToUpper(), ref m_eHostType))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundNormalRewardData - m_eHostType : " + xe.GetAttribute("MakerForm"));
        }

        // Starts at the _MAX value, which is what reaches ConvertTypeServerToClient if the ModeID
        // lookup leaves it untouched.
        gs.CUSTOMCONPETITION_TYPE conpetitionType = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_MAX;
        if (false == gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_TYPE>("CUSTOMCONPETITION_TYPE_" + xe.GetAttribute("ModeID").ToUpper(), ref conpetitionType))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundNormalRewardData - m_eGameType : " + xe.GetAttribute("ModeID"));
        }

		// One server competition type sets two client fields at once, game type and play type,
		// both written through ref.
		Singleton<CustomConpetitionMgr>.Instance.ConvertTypeServerToClient(conpetitionType, ref m_eGameType, ref m_ePlayType);

        // Int32.TryParse overwrites the -1 start value with 0 on failure, and the branch below
        // sets 0 anyway, so ScaleID="2" gives scale 2 while ScaleID="" or "x" gives scale 0.
        int iTempGradeID = -1;
        if (false == Int32.TryParse(xe.GetAttribute("ScaleID"), out iTempGradeID))
        {
            iTempGradeID = 0;
        }
        m_iGradeID = (gs.CUSTOMCONPETITION_SCALE)iTempGradeID;
        // The out parameter gets 0 on a failed parse, so a bad MinRanking leaves Rank at 0 after
        // the log.
        if (false == Int32.TryParse(xe.GetAttribute("MinRanking"), out m_iRank))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundNormalRewardData - m_iRank : " + xe.GetAttribute("MinRanking"));
        }

        // A new list is made on each call, so parsing the same object again replaces its rewards
        // instead of appending to them.
        m_lstRewardDatas = new List<CustomConpetitionReward>();
        m_lstRewardDatas.Clear();

        // Slots 1 to 3 read RewardType{i}, RewardValue{i} and RewardNum{i}, so the list ends up
        // with 0 to 3 entries in slot order; for example, RewardType2="none" becomes
        // "REWARD_NONE", and slot 2 is then dropped.
        for (int i = 1; i <= 3; ++i)
        {
            gs.eREWARD_TYPE rewardType = (gs.eREWARD_TYPE)0;
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so a
            // missing RewardType{i} looks up the bare "REWARD_" prefix; an unresolved type skips
            // the whole slot, unlike a bad value or count.
            if (false == gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>("REWARD_" + xe.GetAttribute(string.Format("RewardType{0}", i)).ToUpper(), ref rewardType))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundNormalRewardData - m_eRewardType : " + xe.GetAttribute(string.Format("RewardType{0}", i)));
                continue;
            }

            // REWARD_NONE marks an empty slot and is skipped without logging.
            if (gs.eREWARD_TYPE.REWARD_NONE == rewardType)
            {
                continue;
            }

            int rewardValue = 0;
            // On a failed parse, rewardValue is 0 and the reward is still added with that value.
            if (false == Int32.TryParse(xe.GetAttribute(string.Format("RewardValue{0}", i)), out rewardValue))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundNormalRewardData - m_iRewardValue : " + xe.GetAttribute(string.Format("RewardValue{0}", i)));
            }

            int rewardCount = 0;
            // A bad RewardNum{i} also gives 0 and still adds the reward, so a slot with a valid
            // type always yields an entry.
            if (false == Int32.TryParse(xe.GetAttribute(string.Format("RewardNum{0}", i)), out rewardCount))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundNormalRewardData - m_iRewardAmount : " + xe.GetAttribute(string.Format("RewardNum{0}", i)));
            }

            // Constructor order is type, value, count, matching the RewardType, RewardValue and
            // RewardNum attributes of the same slot.
            CustomConpetitionReward temp = new CustomConpetitionReward(rewardType, rewardValue, rewardCount);
            m_lstRewardDatas.Add(temp);
        }

        return true;
    }
}

/// <summary>
/// Same row layout as the normal round reward, plus the RoundResult flag, which separates rewards
/// for the winning side from those for the losing side.
/// </summary>
public class CustomConpetitionRoundTeamRewardData
{
    gs.CUSTOMCONPETITION_HOST_TYPE              m_eHostType;
    gs.FRIENDLY_MATCH_REMAKE_TYPE               m_eGameType;
    gs.PLAY_TYPE                                m_ePlayType;
    gs.CUSTOMCONPETITION_SCALE                  m_iGradeID;
    bool                                        m_bWinner = false;
    int                                         m_iRank = 0;
    List<CustomConpetitionReward>               m_lstRewardDatas = null;

    public gs.CUSTOMCONPETITION_HOST_TYPE HostType { get { return m_eHostType; } }
    public gs.FRIENDLY_MATCH_REMAKE_TYPE GameType { get { return m_eGameType; } }
    public gs.PLAY_TYPE PlayType { get { return m_ePlayType; } }

    public gs.CUSTOMCONPETITION_SCALE GradeID { get { return m_iGradeID; } }
    public bool Winner { get { return m_bWinner; } }
    public int Rank { get { return m_iRank; } }
    public List<CustomConpetitionReward> LstRewardDatas { get { return m_lstRewardDatas; } }

    public bool ParseData(XmlElement xe)
    {
        // Boolean.TryParse accepts "true"/"false" in any case, with surrounding spaces; any other
        // text is logged and leaves m_bWinner false.
        if (false == Boolean.TryParse(xe.GetAttribute("RoundResult"), out m_bWinner))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_bWinner : " + xe.GetAttribute("RoundResult"));
        }

        if (false == gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_HOST_TYPE>("CUSTOMCONPETITION_HOST_TYPE_" + xe.GetAttribute("MakerForm").ToUpper(), ref m_eHostType))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eHostType : " + xe.GetAttribute("MakerForm"));
        }

        // Same server-to-client type conversion as the normal round reward; a failed ModeID lookup
        // passes on the _MAX start value if the lookup leaves it untouched.
        gs.CUSTOMCONPETITION_TYPE conpetitionType = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_MAX;
        if (false == gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_TYPE>("CUSTOMCONPETITION_TYPE_" + xe.GetAttribute("ModeID").ToUpper(), ref conpetitionType))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eGameType : " + xe.GetAttribute("ModeID"));
        }

		Singleton<CustomConpetitionMgr>.Instance.ConvertTypeServerToClient(conpetitionType, ref m_eGameType, ref m_ePlayType);

        // A non-numeric ScaleID ends up as scale 0, as in the normal round reward.
        int iTempGradeID = -1;
        if (false == Int32.TryParse(xe.GetAttribute("ScaleID"), out iTempGradeID))
        {
            iTempGradeID = 0;
        }
        m_iGradeID = (gs.CUSTOMCONPETITION_SCALE)iTempGradeID;
        if (false == Int32.TryParse(xe.GetAttribute("MinRanking"), out m_iRank))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundNormalRewardData - m_iRank : " + xe.GetAttribute("MinRanking"));
        }

        // Fresh list per parse; the three-slot loop below follows the same skip rules as the
        // normal round reward.
        m_lstRewardDatas = new List<CustomConpetitionReward>();
        m_lstRewardDatas.Clear();

        for (int i = 1; i <= 3; ++i)
        {
            gs.eREWARD_TYPE rewardType = (gs.eREWARD_TYPE)0;
            if (false == gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>("REWARD_" + xe.GetAttribute(string.Format("RewardType{0}", i)).ToUpper(), ref rewardType))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eRewardType : " + xe.GetAttribute(string.Format("RewardType{0}", i)));
                continue;
            }

            if (gs.eREWARD_TYPE.REWARD_NONE == rewardType)
            {
                continue;
            }

            int rewardValue = 0;
            if (false == Int32.TryParse(xe.GetAttribute(string.Format("RewardValue{0}", i)), out rewardValue))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iRewardValue : " + xe.GetAttribute(string.Format("RewardValue{0}", i)));
            }

            int rewardCount = 0;
            if (false == Int32.TryParse(xe.GetAttribute(string.Format("RewardNum{0}", i)), out rewardCount))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iRewardAmount : " + xe.GetAttribute(string.Format("RewardNum{0}", i)));
            }

            CustomConpetitionReward temp = new CustomConpetitionReward(rewardType, rewardValue, rewardCount);
            m_lstRewardDatas.Add(temp);
        }

        return true;
    }
}

/// <summary>
/// Ranking reward row that applies to a band of ranks from MinRanking to MaxRanking, for one host
/// type, game/play type and scale.
/// </summary>
public class CustomConpetitionRankingNormalRewardData
{
    gs.CUSTOMCONPETITION_HOST_TYPE              m_eHostType;
    gs.FRIENDLY_MATCH_REMAKE_TYPE               m_eGameType;
    gs.PLAY_TYPE                                m_ePlayType;
    gs.CUSTOMCONPETITION_SCALE                  m_iGradeID;
    int                                         m_iMaxRank = 0;
    int                                         m_iMinRank = 0;
    List<CustomConpetitionReward>               m_lstRewardDatas = null;

    public gs.CUSTOMCONPETITION_HOST_TYPE HostType { get { return m_eHostType; } }
    public gs.FRIENDLY_MATCH_REMAKE_TYPE GameType { get { return m_eGameType; } }
    public gs.PLAY_TYPE PlayType { get { return m_ePlayType; } }

    public gs.CUSTOMCONPETITION_SCALE GradeID { get { return m_iGradeID; } }
    public int MAX_RANK { get { return m_iMaxRank; } }
    public int MIN_RANK { get { return m_iMinRank; } }
    public List<CustomConpetitionReward> LstRewardDatas { get { return m_lstRewardDatas; } }

    public bool ParseData(XmlElement xe)
    {
        if (false == gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_HOST_TYPE>("CUSTOMCONPETITION_HOST_TYPE_" + xe.GetAttribute("MakerForm").ToUpper(), ref m_eHostType))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eHostType : " + xe.GetAttribute("MakerForm"));
        }

        gs.CUSTOMCONPETITION_TYPE conpetitionType = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_MAX;
        if (false == gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_TYPE>("CUSTOMCONPETITION_TYPE_" + xe.GetAttribute("ModeID").ToUpper(), ref conpetitionType))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eGameType : " + xe.GetAttribute("ModeID"));
        }

        Singleton<CustomConpetitionMgr>.Instance.ConvertTypeServerToClient(conpetitionType, ref m_eGameType, ref m_ePlayType);

        // Starting at 0 here instead of -1 changes nothing, since TryParse writes the out value
        // either way.
        int iTempGradeID = 0;
        if (false == Int32.TryParse(xe.GetAttribute("ScaleID"), out iTempGradeID))
        {
            iTempGradeID = 0;
        }
        m_iGradeID = (gs.CUSTOMCONPETITION_SCALE)iTempGradeID;
        // MinRanking and MaxRanking fill the two ends of the band, and each becomes 0 when its
        // attribute fails to parse.
        if (false == Int32.TryParse(xe.GetAttribute("MinRanking"), out m_iMinRank)) 
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iMinRank : " + xe.GetAttribute("MinRanking"));
        }
        if (false == Int32.TryParse(xe.GetAttribute("MaxRanking"), out m_iMaxRank))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iMaxRank : " + xe.GetAttribute("MaxRanking"));
        }

        // Rewards are rebuilt from the three slots with the same rules: an unresolved type or
        // REWARD_NONE skips the slot, and a bad value or count gives 0.
        m_lstRewardDatas = new List<CustomConpetitionReward>();
        m_lstRewardDatas.Clear();

        for (int i = 1; i <= 3; ++i)
        {
            gs.eREWARD_TYPE rewardType = (gs.eREWARD_TYPE)0;
            if (false == gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>("REWARD_" + xe.GetAttribute(string.Format("RewardType{0}", i)).ToUpper(), ref rewardType))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eRewardType : " + xe.GetAttribute(string.Format("RewardType{0}", i)));
                continue;
            }

            if (gs.eREWARD_TYPE.REWARD_NONE == rewardType)
            {
                continue;
            }

            int rewardValue = 0;
            if (false == Int32.TryParse(xe.GetAttribute(string.Format("RewardValue{0}", i)), out rewardValue))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iRewardValue : " + xe.GetAttribute(string.Format("RewardValue{0}", i)));
            }

            int rewardCount = 0;
            if (false == Int32.TryParse(xe.GetAttribute(string.Format("RewardNum{0}", i)), out rewardCount))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iRewardAmount : " + xe.GetAttribute(string.Format("RewardNum{0}", i)));
            }

            CustomConpetitionReward temp = new CustomConpetitionReward(rewardType, rewardValue, rewardCount);
            m_lstRewardDatas.Add(temp);
        }

        return true;
    }
}

/// <summary>
/// Guild ranking reward with no host type or scale. Its band is given either as whole ranks or as
/// float rates, depending on strRank_Type, and only the pair picked by that type is non-zero after
/// ParseData.
/// </summary>
public class CustomConpetitionRankingGuildRewardData
{
    gs.FRIENDLY_MATCH_REMAKE_TYPE        m_eGameType;
    gs.PLAY_TYPE                         m_ePlayType;
    gs.WORLDRANK_REWARD_GET_TYPE         m_eRewardGetType;
    int                                  m_iMaxRank = 0;
    int                                  m_iMinRank = 0;
    /// <summary>
    /// Float band ends read from the same MinRanking and MaxRanking attributes when the reward type
    /// is not MANUAL.
    /// </summary>
    float                                m_iMaxRankRate = 0f;
    float                                m_iMinRankRate = 0f;
    List<CustomConpetitionReward>        m_lstRewardDatas = null;

    public gs.FRIENDLY_MATCH_REMAKE_TYPE GameType { get { return m_eGameType; } }
    public gs.PLAY_TYPE PlayType { get { return m_ePlayType; } }

    public gs.WORLDRANK_REWARD_GET_TYPE RewardGetType { get { return m_eRewardGetType; } }

    public int MAX_RANK { get { return m_iMaxRank; } }
    public int MIN_RANK { get { return m_iMinRank; } }

    public float MAX_RANK_RATE { get { return m_iMaxRankRate; } }
    public float MIN_RANK_RATE { get { return m_iMinRankRate; } }

    public List<CustomConpetitionReward> LstRewardDatas { get { return m_lstRewardDatas; } }

    /// <summary>
    /// Reads the mode first, then the reward-get type, because the reward-get type decides whether
    /// MinRanking and MaxRanking are parsed as ints or as floats.
    /// </summary>
    public bool ParseData(XmlElement xe)
    {
        gs.CUSTOMCONPETITION_TYPE conpetitionType = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_MAX;
        if (false == gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_TYPE>("CUSTOMCONPETITION_TYPE_" + xe.GetAttribute("ModeID").ToUpper(), ref conpetitionType))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eGameType : " + xe.GetAttribute("ModeID"));
        }
        Singleton<CustomConpetitionMgr>.Instance.ConvertTypeServerToClient(conpetitionType, ref m_eGameType, ref m_ePlayType);

        // Uses the "REWARD_GET_TYPE_" prefix, so strRank_Type="manual" is looked up as
        // "REWARD_GET_TYPE_MANUAL", the value tested below.
        if(false == gs.XMLUtil.StringToEnum<gs.WORLDRANK_REWARD_GET_TYPE>("REWARD_GET_TYPE_" + xe.GetAttribute("strRank_Type").ToUpper(), ref m_eRewardGetType))
        {
            Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eRewardGetType : " + xe.GetAttribute("strRank_Type"));
        }

        // MANUAL reads integer ranks and zeroes the rates; every other type reads rates and zeroes
        // the ranks, so callers can read the pair that matches RewardGetType.
        if (gs.WORLDRANK_REWARD_GET_TYPE.REWARD_GET_TYPE_MANUAL == m_eRewardGetType)
        {
            if (false == Int32.TryParse(xe.GetAttribute("MinRanking"), out m_iMinRank))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iMinRank : " + xe.GetAttribute("MinRanking"));
            }
            if (false == Int32.TryParse(xe.GetAttribute("MaxRanking"), out m_iMaxRank))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iMaxRank : " + xe.GetAttribute("MinRanking"));
            }
            m_iMinRankRate = 0f;
            m_iMaxRankRate = 0f;
        }
        else
        {
            m_iMinRank = 0;
            m_iMaxRank = 0;
            // Invariant culture with AllowThousands parses "1,000.5" as 1000.5 whatever the device
            // locale is; a failed parse leaves the rate at 0.
            if (false == float.TryParse(xe.GetAttribute("MinRanking"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_iMinRankRate))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iMinRank : " + xe.GetAttribute("MinRanking"));
            }
            if (false == float.TryParse(xe.GetAttribute("MaxRanking"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_iMaxRankRate))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iMaxRank : " + xe.GetAttribute("MaxRanking"));
            }
        }

        // Reward slots here follow the same three-slot rules as the other reward rows.
        m_lstRewardDatas = new List<CustomConpetitionReward>();
        m_lstRewardDatas.Clear();

        for (int i = 1; i <= 3; ++i)
        {
            gs.eREWARD_TYPE rewardType = (gs.eREWARD_TYPE)0;
            if (false == gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>("REWARD_" + xe.GetAttribute(string.Format("RewardType{0}", i)).ToUpper(), ref rewardType))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_eRewardType : " + xe.GetAttribute(string.Format("RewardType{0}", i)));
                continue;
            }

            if (gs.eREWARD_TYPE.REWARD_NONE == rewardType)
            {
                continue;
            }

            int rewardValue = 0;
            if (false == Int32.TryParse(xe.GetAttribute(string.Format("RewardValue{0}", i)), out rewardValue))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iRewardValue : " + xe.GetAttribute(string.Format("RewardValue{0}", i)));
            }

            int rewardCount = 0;
            if (false == Int32.TryParse(xe.GetAttribute(string.Format("RewardNum{0}", i)), out rewardCount))
            {
                Singleton<LogManager>.Instance.LogError("devuser] CustomConpetitionRoundTeamRewardData - m_iRewardAmount : " + xe.GetAttribute(string.Format("RewardNum{0}", i)));
            }

            CustomConpetitionReward temp = new CustomConpetitionReward(rewardType, rewardValue, rewardCount);
            m_lstRewardDatas.Add(temp);
        }

        return true;
    }
}

/// <summary>
/// Mission record keyed by game/play type and mission id, with a condition count and a reward list;
/// this class exposes them through getters only.
/// </summary>
public class CustomConpetitionMissionData
{
    gs.FRIENDLY_MATCH_REMAKE_TYPE        m_eGameType;
    gs.PLAY_TYPE                         m_ePlayType;
    int                                  m_iMissionID = 0;
    int                                  m_iConditionCount = 0;

    List<CustomConpetitionReward>        m_lstRewardDatas = null;

    public gs.FRIENDLY_MATCH_REMAKE_TYPE GameType { get { return m_eGameType; } }
    public gs.PLAY_TYPE PlayType { get { return m_ePlayType; } }

    public int MissionID { get { return m_iMissionID; } }
    public int ConditionCount { get { return m_iConditionCount; } }

    public List<CustomConpetitionReward> LstRewardDatas { get { return m_lstRewardDatas; } }
}

/// <summary>
/// Settings of one competition room, filled either from explicit values or from a ROOM_INFO_V2
/// message; Index, GameType and ChennalIndex can be changed after construction, and the other
/// fields cannot.
/// </summary>
public class CustomConpetitionRoomInfo
{
    protected int                        m_iIndex = 0;
    protected gs.FRIENDLY_MATCH_REMAKE_TYPE        m_eGameType;
    protected gs.PLAY_TYPE                         m_ePlayType;


    protected int                        m_iChennalIndex = 0;
    protected int                        m_iCourseIndex = 0;
    protected int                        m_iCurrPlayerCnt = 0;
    /// <summary>
    /// Cache written by the MaxPlayerCnt getter; neither constructor sets it.
    /// </summary>
    protected int                        m_iMaxPlayerCnt = 0;
    protected int                        m_iCurrGalleryCnt = 0;
    protected int                        m_iMaxGalleryCnt = 0;
    protected int                        m_iHoleCount = 0;
    protected int                        m_iTee = 0;
    protected bool                       m_bGallery = false;
    protected bool                       m_bNoItem = false;
    protected bool                       m_bNoSkill = false;

    public CustomConpetitionRoomInfo()
    {
    }

    /// <summary>
    /// Explicit-value constructor: the channel is set to 0, and the maximum player and gallery
    /// counts stay 0.
    /// </summary>
    public CustomConpetitionRoomInfo(int roomIdx, gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, gs.PLAY_TYPE playtype, int courseIdx
                                        , int holecnt, int tee, int currplayercnt, int currgallerycnt, bool gallery
                                        , bool noitem, bool noskill
                                        )
    {
        m_iIndex        = roomIdx;
        m_eGameType     = gametype;
        m_ePlayType     = playtype;

        m_iChennalIndex     = 0;
        m_iCourseIndex      = courseIdx;
        m_iHoleCount        = holecnt;
        m_iTee              = tee;
        m_iCurrPlayerCnt    = currplayercnt;
        m_iCurrGalleryCnt   = currgallerycnt;
        m_bGallery          = gallery;
        m_bNoItem           = noitem;
        m_bNoSkill          = noskill;
    }

    /// <summary>
    /// Builds the room from a network room record: gameMode is cast straight to
    /// FRIENDLY_MATCH_REMAKE_TYPE, so the two numbering schemes must line up, and the play type
    /// comes in as a separate argument.
    /// </summary>
    public CustomConpetitionRoomInfo(int roomID, int channelID, int playercnt, NetMessage.ROOM_INFO_V2 roominfo, gs.PLAY_TYPE playtype)
    {
        m_iIndex = roomID;
        m_iChennalIndex = channelID;
        m_eGameType = (gs.FRIENDLY_MATCH_REMAKE_TYPE)roominfo.gameMode;
        m_ePlayType = playtype;
        m_iCourseIndex = roominfo.courseId;
        m_iHoleCount = roominfo.holeCount;
        m_iTee = roominfo.teeId;
        m_iCurrPlayerCnt = playercnt;
        m_bGallery = roominfo.observe;
        // The message carries permissions while this class stores restrictions, so both flags are
        // inverted; itemUse=true gives NoItem=false.
        m_bNoItem = !roominfo.itemUse;
        m_bNoSkill = !roominfo.skillUse;
    }

    public int Index { get { return m_iIndex; } set { m_iIndex = value; } }

    /// <summary>
    /// Setting GameType also changes what MaxPlayerCnt returns, because that value is looked up by
    /// game type.
    /// </summary>
    public gs.FRIENDLY_MATCH_REMAKE_TYPE GameType { get { return m_eGameType; } set { m_eGameType = value; } }

    public gs.PLAY_TYPE PlayType
    {
        get
        {
            return m_ePlayType;
        }
    }

    public int ChennalIndex { get { return m_iChennalIndex; } set { m_iChennalIndex = value; } }

    public int CourseIndex
    {
        get
        {
            return m_iCourseIndex;
        }
    }

    public int CurrPlayerCnt
    {
        get
        {
            return m_iCurrPlayerCnt;
        }
    }

    /// <summary>
    /// Looks up the game type's data on every read and caches JoinMax in m_iMaxPlayerCnt; with no
    /// data for the type it returns 0 and leaves the cache unchanged.
    /// </summary>
    public int MaxPlayerCnt
    {
        get
        {
            FriendlyMatchRemake remake = Singleton<FriendlyMatchRemakeMgr>.Instance.GetGameTypeData(m_eGameType);
            if (null == remake)
            {
                return 0;
            }
            m_iMaxPlayerCnt = remake.JoinMax;
            return m_iMaxPlayerCnt;
        }
    }

    public int CurrGalleryCnt
    {
        get
        {
            return m_iCurrGalleryCnt;
        }
    }

    public int MaxGalleryCnt
    {
        get
        {
            return m_iMaxGalleryCnt;
        }
    }

    public int HoleCount
    {
        get
        {
            return m_iHoleCount;
        }
    }

    public int Tee
    {
        get
        {
            return m_iTee;
        }
    }

    public bool Gallery
    {
        get
        {
            return m_bGallery;
        }
    }

    public bool NoItem
    {
        get
        {
            return m_bNoItem;
        }
    }

    public bool NoSkill
    {
        get
        {
            return m_bNoSkill;
        }
    }

    public void SetRoomState(int channelID, int playercnt)
    {
    }
}

/// <summary>
/// Room created by a user. The explicit-value constructor always passes gallery=true to the base
/// class, while the message constructor takes the flag from roominfo.observe.
/// </summary>
public class CustomConpetitionUserRoomInfo : CustomConpetitionRoomInfo
{
    public CustomConpetitionUserRoomInfo() : base()
    {
    }

    public CustomConpetitionUserRoomInfo(int roomIdx, gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, gs.PLAY_TYPE playtype, int courseIdx
                                        , int holecnt, int tee, int currplayercnt, int currgallerycnt
                                        , bool noitem, bool noskill
                                        )
        : base(roomIdx, gametype, playtype, courseIdx, holecnt, tee, currplayercnt, currgallerycnt, true, noitem, noskill)
    { 
    }

    public CustomConpetitionUserRoomInfo(int roomID, int channelID, int playercnt, NetMessage.ROOM_INFO_V2 roominfo, gs.PLAY_TYPE playtype)
        :base(roomID, channelID, playercnt, roominfo, playtype)
    {
    }
}

/// <summary>
/// Room created by the system, built the same way as the user room: the explicit-value constructor
/// fixes gallery to true and the message constructor uses roominfo.observe.
/// </summary>
public class CustomConpetitionSystemRoomInfo : CustomConpetitionRoomInfo
{
    public CustomConpetitionSystemRoomInfo() : base()
    {
    }

    public CustomConpetitionSystemRoomInfo(int roomIdx, gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, gs.PLAY_TYPE playtype, int courseIdx
                                        , int holecnt, int tee, int currplayercnt, int currgallerycnt
                                        , bool noitem, bool noskill
                                        )
        : base(roomIdx, gametype, playtype, courseIdx, holecnt, tee, currplayercnt, currgallerycnt, true, noitem, noskill)
    { 
    }

    public CustomConpetitionSystemRoomInfo(int roomID, int channelID, int playercnt, NetMessage.ROOM_INFO_V2 roominfo, gs.PLAY_TYPE playtype)
        :base(roomID, channelID, playercnt, roominfo, playtype)
    {
    }
}

/// <summary>
/// One entry the player has joined: a competition id, a start-minute template and a start/end
/// window. Matches repeat every hour at the template's minute, and both time methods below rebuild
/// that schedule from the current time.
/// </summary>
public class CustomConpetitionParticipateInfo
{
    public int m_iConpetitionID;
    public NetMessage.eCUSTOM_MATCHING_START startTimeMinute;
    public DateTime StartTime;
    public DateTime EndTime;

    public CustomConpetitionParticipateInfo(int conpetitionID, NetMessage.eCUSTOM_MATCHING_START timeTemplate, DateTime startTime, DateTime endTime)
    {
        m_iConpetitionID = conpetitionID;
        startTimeMinute = timeTemplate;
        StartTime = startTime;
        EndTime = endTime;
    }

    /// <summary>
    /// Works out the next alarm for this competition and returns, through the refs, the display
    /// text and the delay after which the caller should act; in two of its windows it also
    /// schedules a push through ScheduleMgr.
    /// </summary>
    public void SetAlarm(ref string message, ref TimeSpan reservTime)
    {
        int match_start_time = 0;

        // Only the Minutes component (0–59) of the template's TimeSpan is used, which keeps the
        // DateTime constructors below in range.
        match_start_time = Singleton<CustomConpetitionMgr>.Instance.GetMatchingTime(startTimeMinute).Minutes;

        DateTime curTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        // Outputs are reset first, so an early return leaves an empty message and
        // TimeSpan.MaxValue.
        message = string.Empty;
        reservTime = TimeSpan.MaxValue;

        // Once the competition window has ended, nothing is scheduled.
        if (EndTime < curTime)
        {
            return;
        }

        // First match: the template minute within StartTime's hour, moved one hour later if that
        // minute is already past; with minute 30, StartTime 10:40 gives 11:30 and StartTime 10:20
        // gives 10:30. Seconds are dropped.
        DateTime startMatchTime = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, match_start_time, 0)
            + (match_start_time < StartTime.Minute ? new TimeSpan(1, 0, 0) : new TimeSpan(0, 0, 0));

        // Before the first match this is the first match time. After it, this is the template
        // minute of the current hour, which may already be past; at 12:45 with minute 30 it is
        // 12:30, and the next start is 13:30.
        DateTime CurrMatchStartTime = ((curTime < startMatchTime) ? startMatchTime : new DateTime(curTime.Year, curTime.Month, curTime.Day, curTime.Hour, match_start_time, 0));

        DateTime NextMatchStartTime = CurrMatchStartTime + new TimeSpan(1, 0, 0);

        string push_message = string.Format("{0}|{1}", m_iConpetitionID, Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo07", true));

        TimeSpan tempSpan;
        tempSpan = new TimeSpan();
        // Lead time: the alarm fires MAX_ALARM_MINUTE minutes before a match starts.
        TimeSpan alaramSpan = new TimeSpan(0, Singleton<CustomConpetitionMgr>.Instance.MAX_ALARM_MINUTE, 0);
        // More than the lead before the current start: the push is scheduled at the start minus
        // the lead. With lead 5, start 12:30 and now 12:10, the delay is 15 minutes, so it fires
        // at 12:25.
        if (curTime <= (CurrMatchStartTime - alaramSpan))
        {
            tempSpan = (CurrMatchStartTime - curTime) - alaramSpan;
            message = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo07", true), Singleton<CustomConpetitionMgr>.Instance.MAX_ALARM_MINUTE);
            // Push payload is "id|text", which puts the competition id ahead of the localized
            // message.
            push_message = string.Format("{0}|{1}", m_iConpetitionID, message);

            Singleton<ScheduleMgr>.Instance.SetCustomMatchPush(tempSpan, push_message);
        }
        else if ((curTime > (CurrMatchStartTime - alaramSpan)) && curTime <= CurrMatchStartTime)
        {
            // Already within the lead before the start: this branch schedules no push and returns
            // a one-second delay for the caller.
            tempSpan = new TimeSpan(0, 0, 1);
            TimeSpan leftSpan = CurrMatchStartTime - curTime;
            // Whole minutes left plus one, so 2.5 minutes left (12:27:30 before a 12:30 start)
            // shows as 3.
            message = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo07", true), (int)leftSpan.TotalMinutes + 1);
            push_message = string.Format("{0}|{1}", m_iConpetitionID, message);
        }
        else if ((curTime > CurrMatchStartTime) && (curTime <= (NextMatchStartTime - alaramSpan)))
        {
            // The current start has passed and the next start is more than the lead away: the push
            // is scheduled for the next start minus the lead. At 12:45 with the next start 13:30
            // and lead 5, the delay is 40 minutes.
            tempSpan = (NextMatchStartTime - curTime) - alaramSpan;
            message = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo07", true), Singleton<CustomConpetitionMgr>.Instance.MAX_ALARM_MINUTE);
            push_message = string.Format("{0}|{1}", m_iConpetitionID, message);
            Singleton<ScheduleMgr>.Instance.SetCustomMatchPush(tempSpan, push_message);
        }
        else if (curTime < (NextMatchStartTime - alaramSpan))
        {
            // Returns a one-second delay with the rounded-up minutes until the next start, and
            // schedules no push.
            tempSpan = new TimeSpan(0, 0, 1);
            TimeSpan leftSpan = NextMatchStartTime - curTime;
            message = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo07", true), (int)leftSpan.TotalMinutes + 1);
            push_message = string.Format("{0}|{1}", m_iConpetitionID, message);
        }

        // When no branch matches, reservTime is a zero TimeSpan and message stays empty.
        reservTime = tempSpan;
    }

    /// <summary>
    /// Reports the time to the next state change and whether a match is in progress, using the same
    /// hourly schedule as SetAlarm; after the end of the window it gives TimeSpan.MaxValue with
    /// playing false.
    /// </summary>
    public void GetRemainTime(ref TimeSpan remain, ref bool playing)
    {
        TimeSpan tempSpan;
        tempSpan = new TimeSpan();
        int match_start_time = 0;

        match_start_time = Singleton<CustomConpetitionMgr>.Instance.GetMatchingTime(startTimeMinute).Minutes;

        DateTime curTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        playing = false;
        if (EndTime < curTime)
        {
            remain = TimeSpan.MaxValue;
            return;
        }

        DateTime startMatchTime = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, match_start_time, 0)
            + (match_start_time < StartTime.Minute ? new TimeSpan(1, 0, 0) : new TimeSpan(0, 0, 0));

        DateTime CurrMatchStartTime = ((curTime < startMatchTime) ? startMatchTime : new DateTime(curTime.Year, curTime.Month, curTime.Day, curTime.Hour, match_start_time, 0));

        DateTime NextMatchStartTime = CurrMatchStartTime + new TimeSpan(1, 0, 0);

        // Before the current start: time until it starts, with playing false.
        if (curTime < CurrMatchStartTime)
        {
            tempSpan = CurrMatchStartTime - curTime;
        }
        else if ((curTime > CurrMatchStartTime) && (curTime < (CurrMatchStartTime + new TimeSpan(0, Singleton<CustomConpetitionMgr>.Instance.MATCHINGTIME, 0))))
        {
            // The match counts as playing for MATCHINGTIME minutes after its start; with
            // MATCHINGTIME 10, start 12:30 and now 12:35, remain is 5 minutes and playing is true.
            tempSpan = CurrMatchStartTime + new TimeSpan(0, Singleton<CustomConpetitionMgr>.Instance.MATCHINGTIME, 0) - curTime;
            playing = true;
        }
        else if (curTime > CurrMatchStartTime)
        {
            // Past the playing window: time until the next hourly start, so at 12:50 that is 40
            // minutes to 13:30.
            tempSpan = NextMatchStartTime - curTime;
        }

        // When curTime equals the start exactly, none of the branches matches, so remain is zero
        // and playing is false.
        remain = tempSpan;
    }

    /// <summary>
    /// Builds the release payload in the same "id|text" form, formatted with MAX_ALARM_MINUTE, and
    /// passes it to ScheduleMgr.ReleaseCustomMatchPush.
    /// </summary>
    public void ReleaseAlarm()
    {
        string ReleasePushMessage = string.Format("{0}|{1}", m_iConpetitionID, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_MathTimeInfo05", true), Singleton<CustomConpetitionMgr>.Instance.MAX_ALARM_MINUTE));
        Singleton<ScheduleMgr>.Instance.ReleaseCustomMatchPush(ReleasePushMessage);
    }
}
