/// <summary>
/// Plain data holders for guild configuration and display: emblem images, member-count tiers with a
/// cost, mission reward and fame entries, mission IDs grouped four to a bundle, fame ranges per
/// guild level, rolling tip text, and guild war league ranking rows. Constructors only copy their
/// arguments into public fields, and GetID is the one lookup.
/// </summary>
public class EmblemInfo
{
    public int mIndex;
    public int mGroup;
    public string mImg;
    public string mBGImg;
    public string mNameKey;

    public EmblemInfo(int id, int group, string img, string bg, string nameKey)
    {
        mIndex = id;
        mGroup = group;
        mImg = img;
        mBGImg = bg;
        mNameKey = nameKey;
    }
}

public class GuildMemberSet
{
    public int mMemberCount;
    public int mCost;
    public string mCostType;

    /// <summary>
    /// The cost type comes before the cost here, unlike the field order, so positional callers must
    /// pass the string second.
    /// </summary>
    public GuildMemberSet(int memberCount, string costType, int cost)
    {
        mMemberCount = memberCount;
        mCost = cost;
        mCostType = costType;
    }
}

public class GuildMissionDataSet
{
    public int mID;
    public int mFameCount;
    public int mRewardValue;
    public int mRewardCount;
    public string mRewardType;


    public GuildMissionDataSet(int id, int fameCount, int rewardValue, int rewardCount, string rewardType)
    {
        mID = id;
        mFameCount = fameCount;
        mRewardValue = rewardValue;
        mRewardCount = rewardCount;
        mRewardType = rewardType;
    }
}

public class GuildMissionBundle
{
    public int mID1;
    public int mID2;
    public int mID3;
    public int mID4;

    public GuildMissionBundle(int id1, int id2, int id3, int id4)
    {
        mID1 = id1;
        mID2 = id2;
        mID3 = id3;
        mID4 = id4;
    }

    /// <summary>
    /// Steps 1 to 3 return mID1 to mID3, and any other step, such as 0, 4 or 7, returns mID4.
    /// </summary>
    public int GetID(int step)
    {
        if (step == 1) return mID1;
        if (step == 2) return mID2;
        if (step == 3) return mID3;
        return mID4;
    }
}

public class GuildMissionFameData
{
    public int mIndex;
    public string mStr;

    public GuildMissionFameData(int idx, string str)
    {
        mIndex = idx;
        mStr = str;
    }
}

public class GuildLevelData
{
    public int m_nGuildLevel;
    public int m_nMinFame;
    public int m_nMaxFame;
}
public class GuildMissionBottomRollingTextData
{
    public int m_nRollingTipOrder;
    /// <summary>
    /// The key starts empty rather than null, and the time control starts at 2.0 unless it is set.
    /// </summary>
    public string m_strRollingTipDescKey = string.Empty;
    public float m_nTimeControl = 2.0f;
}

public class GuildWarLeagueRankingData
{
    public int m_nRanking;
    public string m_strGuildName;
    public int m_nEmblemId;
    public int m_nScore;
    public int m_nWins;
    public int m_nDraw;
    public int m_nLose;
    public int m_nLadderPoint;
    public int m_nGainStar;
    public int m_nGuildUniqueID;
}
