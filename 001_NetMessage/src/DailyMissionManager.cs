/*
 * Turns XML data rows into mission records. DailyMissionSet and RegressorInfo each read one node's
 * attributes in their constructors, converting text to ints, bools, floats, enums and two reward
 * slots. TotalReward and DailyMissionItem only hold the values handed to their constructors.
 * Parsing is all or nothing per node: a missing attribute or a malformed number throws from the
 * constructor, so no partly filled object is returned.
 */
using UnityEngine;
using System.Xml;
using NetMessage;
using System.Globalization;

public class DailyMissionSet
{
	public DailyMissionSet(XmlNode node)
	{
        mMissionTitle = string.Empty;
        // The three reward arrays are sized before the loop below fills them by index, and their
        // entries line up: index 0 of type, value and count describe the same reward.
        mRewardType = new eQUEST_REWARD[MAX_REWARD];
        mRewardValue = new int[MAX_REWARD];
        mRewardCount = new int[MAX_REWARD];

		// Indexing Attributes with an absent name gives null, so .Value throws
		// NullReferenceException. Every attribute read in this constructor is therefore required
		// in each node.
		mMissionID = int.Parse( node.Attributes["Dmission_ID"].Value );
		mMissionActive = gs.XMLUtil.ParseBool( node.Attributes["Mission_Active"].Value );
		mVIPActive = gs.XMLUtil.ParseBool( node.Attributes["VIP_Active"].Value);
        mGuildActive = gs.XMLUtil.ParseBool( node.Attributes["Guild_Active"].Value);
        mGradeActive = int.Parse(node.Attributes["Grade_Active"].Value);
		// OPEN_DATE is a comma list parsed into one int per entry, e.g. "25,26" gives {25, 26}. An
		// empty value splits into one empty string, which int.Parse rejects.
		string[] strArray = node.Attributes["OPEN_DATE"].Value.Split(',');
		mOpenDate = new int[strArray.Length];
		
		for (int i = 0; i < strArray.Length; i++)
		{
			mOpenDate[i] = int.Parse( strArray[i] );
		}

		// Move_Area is upper-cased before the enum lookup, so lower- or mixed-case spellings in
		// the data map to the same member. MissionType is passed as written.
		gs.XMLUtil.StringToEnum<eMOVE_AREA>(node.Attributes["Move_Area"].Value.ToUpper(), ref mMoveArea);
		gs.XMLUtil.StringToEnum<gs.eMissionType>( node.Attributes["MissionType"].Value, ref mMissionType );
		mMissionCount = int.Parse( node.Attributes["MissionCount"].Value );
        mMissionEtc = int.Parse( node.Attributes["MissionCount_Etc"].Value );
        mMissionTitle = node.Attributes["strMissionTitle"].Value;
        // InvariantCulture makes "1.5" parse as one and a half on every device, whatever the
        // decimal separator of its locale.
        mEventValue = float.Parse(node.Attributes["Event_Value"].Value, CultureInfo.InvariantCulture);

		// Slot i reads the attributes suffixed i + 1, so RewardType_1, RewardValue_1 and
		// RewardCount_1 land at index 0 and the _2 set lands at index 1.
		for (int i = 0; i < MAX_REWARD; i++)
		{
            mRewardType[i] = CUtil.Instance.GetRewardType(node.Attributes [string.Format ("RewardType_{0}", i + 1)].Value);
			mRewardValue[i] = int.Parse( node.Attributes [string.Format ("RewardValue_{0}", i + 1)].Value);
			mRewardCount[i] = int.Parse( node.Attributes [string.Format ("RewardCount_{0}", i + 1)].Value);
		}
	
	}

	public int 		mMissionID;

	public bool 	mMissionActive;
	public bool 	mVIPActive;
    public bool     mGuildActive;

	public int[] 	mOpenDate;				// 열리는 날짜 [요일_주차], [월_25, 화_26, ...], 그 후부터 매일
	public eMOVE_AREA mMoveArea;

	public gs.eMissionType mMissionType;
	public int 		mMissionCount;
    public int      mMissionEtc;
    public string   mMissionTitle;
    public float    mEventValue;
  

    private const int MAX_REWARD = 2;
    public eQUEST_REWARD[] mRewardType;
    public int[] 	mRewardValue;
	public int[] 	mRewardCount;

    public int     mGradeActive;


    
}

public class TotalReward
{
    public TotalReward(int id, int rewardValue, int rewardCount, string rewardType)
    {
        mID = id;
        mRewardValue = rewardValue;
        mRewardCount = rewardCount;
        mRewardType = rewardType;
    }

    public int mID;
    public int mRewardValue;
    public int mRewardCount;
    public string mRewardType;

}

public class DailyMissionItem
{
    public DailyMissionItem(int id, int missionCount, int rewardValue, int rewardCount, string title, string rewardType)
    {
        mID = id;
        mMissionCount = missionCount;
        mRewardValue = rewardValue;
        mRewardCount = rewardCount;
        mTitle = title;
        mRewardType = rewardType;
    }

    public int       mID;
    public int       mMissionCount;
    public int       mRewardValue;
    public int       mRewardCount;
    public string    mTitle;
    public string    mRewardType;
    
}

public class RegressorInfo
{
	public RegressorInfo (XmlNode node)
	{
        mRewardType = new NetMessage.eQUEST_REWARD[MAX_REWARD];
        mRewardValue = new int[MAX_REWARD];
        mRewardCount = new int[MAX_REWARD];

		// Follows the same required-attribute pattern as DailyMissionSet, but the ID and count
		// come from Rmission_ID and nMissionCount. There are no open-date, VIP, guild or grade
		// fields.
		mRmission_ID = int.Parse (node.Attributes ["Rmission_ID"].Value);
		mMission_Active = gs.XMLUtil.ParseBool (node.Attributes ["Mission_Active"].Value);
		gs.XMLUtil.StringToEnum<gs.eMissionType> (node.Attributes ["MissionType"].Value, ref mMissionType);
		gs.XMLUtil.StringToEnum<eMOVE_AREA> (node.Attributes ["Move_Area"].Value.ToUpper (), ref mMoveArea);
		mMissionCount = int.Parse (node.Attributes ["nMissionCount"].Value);
		mstrMissionTitle = node.Attributes ["strMissionTitle"].Value;
		mEventValue = float.Parse (node.Attributes ["Event_Value"].Value, CultureInfo.InvariantCulture);
		
		for (int i = 0; i < MAX_REWARD; i++) 
		{
			mRewardType [i] = CUtil.Instance.GetRewardType( node.Attributes [string.Format ("RewardType_{0}", i + 1)].Value );
			mRewardValue [i] = int.Parse (node.Attributes [string.Format ("RewardValue_{0}", i + 1)].Value);
			mRewardCount [i] = int.Parse (node.Attributes [string.Format ("RewardCount_{0}", i + 1)].Value);
		}
	}

    private const int MAX_REWARD = 2;
    public int mRmission_ID;
    public bool mMission_Active;
    public gs.eMissionType mMissionType;
    public int mMissionCount;
    public string mstrMissionTitle;
    public float mEventValue;
    public eMOVE_AREA mMoveArea;

    public eQUEST_REWARD[] mRewardType;
    public int[] mRewardValue;
    public int[] mRewardCount;
	
}
