/*
 * Keeps the client's guild state in one singleton. Parse loads static tables from an XML data
 * file: creation cost, emblems, member tiers, mission rewards, mission groups, shop items, level
 * fame ranges, shop and event timing, and rolling tips. Other code fills the live fields such as
 * guildInfo, the member list and the message list. Lookup methods read these tables.
 * SetGuildMissionDataState then marks each mission LOCK, PROGRESS, GETBONUS or CLEAR, and its
 * unlock rule depends on the states already held by the missions it names as prerequisites. Parse
 * has to run before any lookup, because an empty table makes lookups return null, an empty string
 * or a default level.
 */
using UnityEngine;
using gs;
using NetMessage;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Shared through Singleton&lt;GuildManager&gt;. The fields are public, so screens and network
/// handlers read and write them directly.
/// </summary>
public class GuildManager : Singleton<GuildManager>
{
	/// <summary>
	/// Backing field for the emblem chosen when creating a guild. Zero means not yet chosen.
	/// </summary>
	private int mSelectedGuildEmblemID_Create;
	public eLANGUAGE_CODE mSelectedLan_Create;
	/// <summary>
	/// Set by Parse from the Guild_Info section, together with mCreateCost.
	/// </summary>
	public string mCreateCostType;
	public int mCreateCost;
	public string mCreateName;
	/// <summary>
	/// Keyed by nRewardIndex. GetMissionData reaches it through the IDs held by a mission bundle.
	/// </summary>
	public Dictionary<int, GuildMissionDataSet> mMissionDataList = new Dictionary<int, GuildMissionDataSet>();
	/// <summary>
	/// Indexed by missionSequence in GetMissionData, so missionSequence must stay within this
	/// list's range.
	/// </summary>
	public List<GuildMissionBundle> mMissionBundleList = new List<GuildMissionBundle>();
	/// <summary>
	/// Keyed by nEmblemIndex. Parse uses Add, so a repeated index throws and fails that section.
	/// </summary>
	public Dictionary<int, EmblemInfo> mEmblemList = new Dictionary<int, EmblemInfo>();
	public List<GUILDLISTINFO> mGuildList = new List<GUILDLISTINFO>();
	public List<GuildWarLeagueRankingData> mGuildWarLeagueRankList = new List<GuildWarLeagueRankingData>();
	public List<GuildMemberSet> mMemberSet = new List<GuildMemberSet>();
	public DateTime mMissionStartTime;
	public int mMissionPeriod;
	public TimeSpan mEndTime;
	public GUILDINFO guildInfo;
	public MYGUILDMEMBERINFO myGuildMemberInfo;
	public int missionSequence;
	public int eventIndex;
	/// <summary>
	/// Cache of avatar textures per user id, filled lazily by GetAvatar and emptied by
	/// AvatarListClear.
	/// </summary>
	Dictionary<long, TexInfo> mGuildMemberAvatar = new Dictionary<long, TexInfo>();
	public List<GuildMemberListData> mGuildMemberList = new List<GuildMemberListData>();
	public List<GuildMissionFameData> mFameStrList = new List<GuildMissionFameData>();
	/// <summary>
	/// Flag textures per user id. SetNational keeps this in step with mNationalCodeListString,
	/// which holds the raw code for the same id.
	/// </summary>
	public Dictionary<long, TexInfo> mNationalCodeList = new Dictionary<long, TexInfo>();
	public Dictionary<long, string> mNationalCodeListString = new Dictionary<long, string>();
	
	/// <summary>
	/// Bit set of owned emblems, read through CUtil.IsBit in IsOwnEmblem.
	/// </summary>
	public sbyte[] mEmblemOwnList= new sbyte[1];
	public bool mChangeMasterMode;
	public GUILDINFO mLastSelectedGuild;
	public bool mChangeEmblemMode;
	public List<GUILD_MESSAGE> mGuildMsgList = new List<GUILD_MESSAGE>();
	public List<GUILDLISTINFO> mRecommendList = new List<GUILDLISTINFO>();
	public List<GUILDLISTINFO> mGuildScoutList = new List<GUILDLISTINFO>();
	public List<DBTIMESTAMP> mGuildScroutListTime = new List<DBTIMESTAMP>();
	public int mVIPFame;
	public int mVIPShopID;
	public int mVIPItemID;
	public int mListSeq;
	public int mGuildCount;
	public int mLastGuildWarRankListCount;
	public int mGuildWarRankListSeq;
	public GUILD_NOTICE mGuildNotice;
	public int mGuildMsgCount;
	public string mGuildChatBoardMsg;
	public string mGuildNoticeMsg;
	public int mControlCountForChatBoard;

	// 전체 길드 미션
	public List<GuildMissionData> m_ListGuildMissionData = new List<GuildMissionData>();
	public List<GuildMissionCompleteInfo> m_ListGuildMissionComplteInfo = new List<GuildMissionCompleteInfo>();
	public List<GuildMissionGroupData> m_ListGuildMissionGroupData = new List<GuildMissionGroupData>();

	// 현재 그룹에 따른 미션
	public GuildMissionBase mCurrentGuildMissionBase;
	// 현재 그룹에 따른 상점
	public GuildShopBase mCurrentGuildShopBase;

	/// <summary>
	/// Defaults to 9 until Parse overwrites it from Guild_Max_Level. PickGuildLevel returns it when
	/// fame is above every configured range.
	/// </summary>
	public int m_nGuildMaxLevel = 9;
	/// <summary>
	/// Member count that SetGuildMissionDataState uses to choose the mission group row for each
	/// mission.
	/// </summary>
	public int m_nGuildMissionMemberCount;

	public int m_nGuildShopInfoCount;
	public List<GuildShopData> m_ListGuildShopData = new List<GuildShopData>();
	public bool m_bGuildShopActive;
	/// <summary>
	/// The shop timing fields below are set from the last Guild_Shop_Info node. A date that fails
	/// to parse is left as DateTime.MinValue.
	/// </summary>
	public DateTime m_ResetStandardDate;
	public int m_nGuildShopCurrencyItemValue;
	public DateTime m_AfterBuyTime;
	public DateTime m_SaleStartDateTime;
	public DateTime m_SaleEndDateTime;
	public List<GuildLevelData> m_ListGuildLevelData = new List<GuildLevelData>();

	/// <summary>
	/// Mission event window and reward value, taken from the last Mission_Event_Info node.
	/// </summary>
	public DateTime m_MissionEventStartDateTime;
	public DateTime m_MissionEventEndDateTime;
	public float m_fMissionEventValue;
	public GuildMissionBase m_CurrentGuildMissionBaseUI;
	public GuildShopBase m_CurrentGuildShopBaseUI;

	public List<GuildMissionBottomRollingTextData> m_ListGuildMissionBottomRollingTextData = new List<GuildMissionBottomRollingTextData>();

	
	/// <summary>
	/// Returns 101 while no emblem has been chosen (field still zero); otherwise it returns the
	/// stored ID. For example, after setting 205 it returns 205.
	/// </summary>
	public int SelectedGuildEmblemID_Create
	{
		get
		{
			if (mSelectedGuildEmblemID_Create == 0)
			{
				return 101;
			}
			return mSelectedGuildEmblemID_Create;
		}
		set
		{
			mSelectedGuildEmblemID_Create = value;
		}
	}

	public List<GuildWarLeagueRoundResult> m_ListGuildWarLeagueRoundResultData = new List<GuildWarLeagueRoundResult>();

	// Note : 길드 생성시 선택한 문장
	public EmblemInfo GetEmblemInfo()
	{
		// Resolves the creation-time emblem through the property, so an unchosen emblem resolves
		// to ID 101. Returns null if that ID is not in mEmblemList.
		return GetEmblemInfo(SelectedGuildEmblemID_Create);
	}
	
	public GuildManager()
	{

	}

	/// <summary>
	/// Loads each XML section in a fixed order, each in its own try block. Any exception stops
	/// loading and returns false, leaving earlier sections loaded. A missing attribute makes
	/// Attributes[...] null, and a bad int.Parse throws. Fields read with TryParse instead fall
	/// back to 0, false or MinValue without failing. A missing file returns false before anything
	/// is read.
	/// </summary>
	public bool Parse(string strFile)
	{
		XMLDoc xd = new XMLDoc(strFile, false);
		if (xd.FileNotFount == true)
		{
			return false;
		}

		// If there are several Guild_Info nodes, each overwrites the same fields, so the last one
		// wins.
		System.Xml.XmlNodeList clNodes = xd.SelectNodes("/db/Guild_Set/Guild_Info");
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				mCreateCostType = clNode.Attributes["strCreateCostType"].Value;
				mCreateCost = int.Parse(clNode.Attributes["nCreateCostValue"].Value);
				DateTime.TryParse(clNode.Attributes["strMissionStartTime"].Value, out mMissionStartTime);
				// nEndTime is read as minutes; for example, 30 becomes a TimeSpan of 00:30:00.
				mEndTime = new TimeSpan(0,int.Parse(clNode.Attributes["nEndTime"].Value),0);
				mMissionPeriod = int.Parse(clNode.Attributes["nMissionPeriod"].Value);
				m_nGuildMaxLevel = int.Parse(clNode.Attributes["Guild_Max_Level"].Value);
			}
		}
		catch (Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("Guild GuildSet Parse Exception : " + ex);
			return false;
		}
		
		// 문장 리스트 읽어들이기
		clNodes = xd.SelectNodes("/db/Emblem_Set/Emblem_Info");
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				int nTemp1 = int.Parse(clNode.Attributes["nEmblemIndex"].Value);
				int nGroup = int.Parse(clNode.Attributes["nGroup"].Value);
				string emblem1 = clNode.Attributes["strEmblemImage"].Value;
				string emblem2 = clNode.Attributes["strEmblem_Back_Image"].Value;
				string emblemName = clNode.Attributes["EmblemName_Text_KEY"].Value;

				// Dictionary.Add throws on a repeated nEmblemIndex. The catch turns that into a
				// false return.
				mEmblemList.Add(nTemp1, new EmblemInfo(nTemp1, nGroup, emblem1, emblem2, emblemName));
			}
		}
		catch (Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("Guild Emblem_Info Parse Exception : " + ex);
			return false;
		}
		
		// 길드 멤버 셋팅
		clNodes = xd.SelectNodes("/db/Member_Set/Member_Info");
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				int count = int.Parse(clNode.Attributes["nMember_Count"].Value);
				// The cost attribute is parsed as an integer, so non-numeric text fails the whole
				// Member_Set section.
				int cost = int.Parse(clNode.Attributes["strCost_Count"].Value);
				string type = clNode.Attributes["strCost_Type"].Value;
				mMemberSet.Add(new GuildMemberSet(count, type, cost));
			}
		}
		catch (Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("Guild Emblem_Info Parse Exception : " + ex);
			return false;
		}

		// 미션 보상 리스트 읽어들이기
		clNodes = xd.SelectNodes("/db/MissionList_Set/MissionList_Info");
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				int nTemp1 = int.Parse(clNode.Attributes["nRewardIndex"].Value);
				int nTemp2 = int.Parse(clNode.Attributes["nFameCount"].Value);
				string sTemp1 = clNode.Attributes["strRewardType"].Value;
				int nTemp3 = int.Parse(clNode.Attributes["nRewardValue"].Value);
				int nTemp4 = int.Parse(clNode.Attributes["nRewardCount"].Value);
				// A repeated nRewardIndex throws from Add, which fails this section.
				mMissionDataList.Add(nTemp1, new GuildMissionDataSet(nTemp1, nTemp2, nTemp3, nTemp4, sTemp1));
			}
		}
		catch (Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("Guild MissionList_Info Parse Exception : " + ex);
			return false;
		}

		// 길드 미션 읽어들이기
		clNodes = xd.SelectNodes("/db/Mission_Set/Mission_Info");
		// Cleared first so that a repeated Parse replaces this list rather than extending it.
		m_ListGuildMissionComplteInfo.Clear();
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				GuildMissionCompleteInfo aGuildMissionCompleteInfo = new GuildMissionCompleteInfo();
				aGuildMissionCompleteInfo.m_nMissionIndex = int.Parse(clNode.Attributes["Mission_Index"].Value);
				aGuildMissionCompleteInfo.m_nMissionCompleteCount = int.Parse(clNode.Attributes["Mission_Count"].Value);
				aGuildMissionCompleteInfo.m_strMissionTitleKey = clNode.Attributes["Mission_Title"].Value;
				m_ListGuildMissionComplteInfo.Add(aGuildMissionCompleteInfo);
			}
		}
		catch (Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("Guild Mission_Info Parse Exception : " + ex);
			return false;
		}

		// 길드 미션 컨트롤 리스트 읽어들이기
		clNodes = xd.SelectNodes("/db/Mission_Control_Set/Mission_Control_Info");
		m_ListGuildMissionGroupData.Clear();
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				GuildMissionGroupData aGuildMissionGroupData = new GuildMissionGroupData();
				string strTempResult = clNode.Attributes["Mission_Index"].Value;
				// A comma list such as "3,4,5" becomes [3,4,5]. Split always returns at least one
				// element, and an empty attribute gives one empty string, which int.Parse rejects.
				string[] strTemparray = strTempResult.Split(',');
				if (strTemparray.Length > 0)
				{
					aGuildMissionGroupData.m_nArrayMissionIndex = new int[strTemparray.Length];
					for (int i = 0; i < aGuildMissionGroupData.m_nArrayMissionIndex.Length; ++i)
					{
						aGuildMissionGroupData.m_nArrayMissionIndex[i] = int.Parse(strTemparray[i]);
					}
				}
				// SetMissionStateUsingOpenGroupIndex treats a first element of -1 as "no
				// prerequisite groups".
				strTempResult = clNode.Attributes["Open_Group_Index"].Value;
				strTemparray = strTempResult.Split(',');
				if (strTemparray.Length > 0)
				{
					aGuildMissionGroupData.m_nArrayOpenGroupIndex = new int[strTemparray.Length];
					for (int i = 0; i < aGuildMissionGroupData.m_nArrayOpenGroupIndex.Length; ++i)
					{
						aGuildMissionGroupData.m_nArrayOpenGroupIndex[i] = int.Parse(strTemparray[i]);
					}
				}
				// The count and reward attributes use TryParse, so text that is not numeric stores
				// 0 instead of failing the section.
				int.TryParse(clNode.Attributes["Member_Min_Count"].Value, out aGuildMissionGroupData.m_nMemberMinCount);
				int.TryParse(clNode.Attributes["Member_Max_Count"].Value, out aGuildMissionGroupData.m_nMemberMaxCount);
				int.TryParse(clNode.Attributes["Mission_Group_Grade"].Value, out aGuildMissionGroupData.m_nGroupGrade);
				int.TryParse(clNode.Attributes["Reward_Value"].Value, out aGuildMissionGroupData.m_nRewardValue);
				int.TryParse(clNode.Attributes["Reward_Count"].Value, out aGuildMissionGroupData.m_nRewardCount);
				int.TryParse(clNode.Attributes["Best_Reward_Count"].Value, out aGuildMissionGroupData.m_nBestRewardCount);

				// Upper-cased and given a prefix before the enum lookup; for example, "abc"
				// becomes "REWARD_TYPE_ABC". A name that does not match stores the value -1 cast
				// to the enum.
				string strTemp = clNode.Attributes["Reward_Type"].Value.ToUpper();
				if (XMLUtil.StringToEnum<eGUILD_REWARD_TYPE>("REWARD_TYPE_" + strTemp, ref aGuildMissionGroupData.m_eGuildRewardType))
				{
				}
				else
				{
					aGuildMissionGroupData.m_eGuildRewardType = (eGUILD_REWARD_TYPE)(-1);
				}

				m_ListGuildMissionGroupData.Add(aGuildMissionGroupData);
			}
		}
		catch (Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("Guild Mission_Info Parse Exception : " + ex);
			return false;
		}
		
		// Fame 읽어들이기
		clNodes = xd.SelectNodes("/db/Fame_Set/Fame_Info");
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				int nTemp1 = int.Parse(clNode.Attributes["nIndex"].Value);
				string sTemp1 = clNode.Attributes["strFameText"].Value;
				mFameStrList.Add(new GuildMissionFameData(nTemp1, sTemp1));
			}
		}
		catch (Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("Guild Fame_Info Parse Exception : " + ex);
			return false;
		}

		// 길드 상점 아이템 읽어들이기
		clNodes = xd.SelectNodes("/db/Shop_Item_Set/Shop_Item_Info");
		m_ListGuildShopData.Clear();
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				GuildShopData aGuildShopData = new GuildShopData();
				int.TryParse(clNode.Attributes["Index"].Value, out aGuildShopData.m_nShopIndex);
				bool.TryParse(clNode.Attributes["Sell"].Value, out aGuildShopData.m_bActiveSale);
				int.TryParse(clNode.Attributes["Guild_Level"].Value, out aGuildShopData.m_nGuild_Level);
				
				// Prefixed here without upper-casing, unlike the mission group reward type. A name
				// that does not match stores -1.
				if (XMLUtil.StringToEnum<eGUILD_REWARD_TYPE>("REWARD_TYPE_" + clNode.Attributes["Product_Type"].Value, ref aGuildShopData.m_eItemType))
				{
				}
				else
				{
					aGuildShopData.m_eItemType = (eGUILD_REWARD_TYPE)(-1);
				}

				int.TryParse(clNode.Attributes["Product_Value"].Value, out aGuildShopData.m_nItemValue);
				int.TryParse(clNode.Attributes["Product_Count"].Value, out aGuildShopData.m_nItemCount);
				int.TryParse(clNode.Attributes["Price"].Value, out aGuildShopData.m_nItemPrice);
				int.TryParse(clNode.Attributes["Sale_Price"].Value, out aGuildShopData.m_nItemSalePrice);
				// Parsed with the invariant culture, so "0.5" reads the same whatever the device
				// locale.
				float.TryParse(clNode.Attributes["Sale_Rate"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out aGuildShopData.m_fItemSaleRate);
				int.TryParse(clNode.Attributes["Reset_Buy_Period"].Value, out aGuildShopData.m_nResetBuyPeriod);
				int.TryParse(clNode.Attributes["Reset_Buy_Count"].Value, out aGuildShopData.m_nMaxBuyCount);
				// The remaining purchases start at the maximum. ResetGuildShopRemainCount and
				// ReFillGuildShop later restore them to this same value.
				aGuildShopData.m_nRemainBuyCount = aGuildShopData.m_nMaxBuyCount;

				// Only rows with Sell set to true are kept. Other rows are parsed and then
				// dropped, so they never appear in shop lookups.
				if (aGuildShopData.m_bActiveSale == true)
				{
					m_ListGuildShopData.Add(aGuildShopData);	
				}
			}
		}
		catch (Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("Guild Fame_Info Parse Exception : " + ex);
			return false;
		}

		// 길드 레밸 정보 .
		clNodes = xd.SelectNodes("/db/Guild_Level_Set/Guild_Level_Info");
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				GuildLevelData aGuildLevelData = new GuildLevelData();
				// Each row is an inclusive fame range. PickGuildLevel checks the rows in file
				// order and uses the first one that matches.
				int.TryParse(clNode.Attributes["Guild_Level"].Value, out aGuildLevelData.m_nGuildLevel);
				int.TryParse(clNode.Attributes["Min_Fame"].Value, out aGuildLevelData.m_nMinFame);
				int.TryParse(clNode.Attributes["Max_Fame"].Value, out aGuildLevelData.m_nMaxFame);
				m_ListGuildLevelData.Add(aGuildLevelData);
			}
		}
		catch (Exception)
		{
			return false;
		}
		
		// 길드 상점 정보 .
		clNodes = xd.SelectNodes("/db/Guild_Shop_Set/Guild_Shop_Info");
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				// Each Guild_Shop_Info node overwrites the shared shop fields, so only the last
				// node takes effect.
				bool.TryParse(clNode.Attributes["Active"].Value, out m_bGuildShopActive);
				int.TryParse(clNode.Attributes["Price_ItemID"].Value, out m_nGuildShopCurrencyItemValue);
				DateTime.TryParse(clNode.Attributes["Reset_Standard_Date"].Value, out m_ResetStandardDate);
				DateTime.TryParse(clNode.Attributes["Shop_Buy_Time"].Value, out m_AfterBuyTime);
				DateTime.TryParse(clNode.Attributes["Sale_Start_Date"].Value, out m_SaleStartDateTime);
				DateTime.TryParse(clNode.Attributes["Sale_End_Date"].Value, out m_SaleEndDateTime);
			}
		}
		catch (Exception)
		{
			return false;
		}

		clNodes = xd.SelectNodes("/db/Mission_Event_Set/Mission_Event_Info");
		try
		{
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				DateTime.TryParse(clNode.Attributes["Event_Start_Date"].Value, out m_MissionEventStartDateTime );
				DateTime.TryParse(clNode.Attributes["Event_End_Date"].Value, out m_MissionEventEndDateTime );
				float.TryParse(clNode.Attributes["Event_Reward_Value"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fMissionEventValue);
			}
		}
		catch (Exception)
		{
			return false;
		}

		clNodes = xd.SelectNodes("/db/Mission_Rollingtip_Set/Mission_Rollingtip_Info");
		try
		{
			// Cleared before reading so that a repeated Parse does not duplicate the tips.
			m_ListGuildMissionBottomRollingTextData.Clear();
			foreach (System.Xml.XmlNode clNode in clNodes)
			{
				GuildMissionBottomRollingTextData aGuildMissionBottomRollingTextData = new GuildMissionBottomRollingTextData();
				int.TryParse(clNode.Attributes["Rollingtip_Order"].Value, out aGuildMissionBottomRollingTextData.m_nRollingTipOrder);
				float.TryParse(clNode.Attributes["Time_Control"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out aGuildMissionBottomRollingTextData.m_nTimeControl);
				aGuildMissionBottomRollingTextData.m_strRollingTipDescKey = clNode.Attributes["Rollingtip_Desc_Key"].Value;
				m_ListGuildMissionBottomRollingTextData.Add(aGuildMissionBottomRollingTextData);
			}
		}
		catch (Exception)
		{
			return false;
		}

		return true;
	}



	// 길드상점 정보에 있는 남은 구매 횟수를 초기화시켜 주는 합수
	public void ResetGuildShopRemainCount()
	{
		GuildShopData aGuildShopData = null;
		for (int i = 0; i < Singleton<GuildManager>.Instance.m_ListGuildShopData.Count; ++i )
		{
			aGuildShopData = Singleton<GuildManager>.Instance.m_ListGuildShopData[i];
			aGuildShopData.m_nRemainBuyCount = aGuildShopData.m_nMaxBuyCount;
		}
	}

	public void ReFillGuildShop(int aShopIndex)
	{
		// Refills only the first entry with this shop index. An unknown index does nothing.
		GuildShopData aGuildShopData = m_ListGuildShopData.Find(rx => rx.m_nShopIndex == aShopIndex);
		if (aGuildShopData != null)
		{
			aGuildShopData.m_nRemainBuyCount = aGuildShopData.m_nMaxBuyCount;	
		}
	}

	public int GetGuildLevel()
	{
		// Uses the current guild's fame, which is 0 when guildInfo is null.
		return PickGuildLevel(GetMyGuildFame());
	}

	public int GetGuildLevel(int aFame)
	{
		return PickGuildLevel(aFame);
	}

	/// <summary>
	/// Returns the level of the first row whose inclusive [min, max] range holds the fame. With
	/// rows (1: 0–99) and (2: 100–299), fame 150 gives 2. Fame 500 matches no row and exceeds the
	/// highest max of 299, so it gives m_nGuildMaxLevel. Fame that is negative or falls in a gap
	/// gives 1. With no rows loaded, positive fame gives the max level and 0 gives 1.
	/// </summary>
	public int PickGuildLevel(int aFame)
	{
		int nTempFame = aFame;
		int nTempMaxFame = 0;
		for (int i = 0; i < m_ListGuildLevelData.Count; ++i)
		{
			if ((m_ListGuildLevelData[i].m_nMinFame <= nTempFame) && (m_ListGuildLevelData[i].m_nMaxFame >= nTempFame))
			{
				return m_ListGuildLevelData[i].m_nGuildLevel;
			}
			if (m_ListGuildLevelData[i].m_nMaxFame > nTempMaxFame)
			{
				nTempMaxFame = m_ListGuildLevelData[i].m_nMaxFame;
			}	
		}

		if (nTempMaxFame < nTempFame)
		{
			return m_nGuildMaxLevel;
		}
	
		return 1;
	}

	public GuildMissionGroupData GetGuildMissionGroupData(int aMemberCount, int aGroupGrade)
	{
		// Returns the first group with this grade whose inclusive member range holds the count, or
		// null if there is none.
		GuildMissionGroupData aGuildMissionGroupData = m_ListGuildMissionGroupData.Find(rx => ((rx.m_nGroupGrade == aGroupGrade) && (rx.m_nMemberMaxCount >= aMemberCount) && (rx.m_nMemberMinCount <= aMemberCount)));
		return aGuildMissionGroupData;
	}

	public GuildMissionData GetGuildMissionData(int aGroupGrade)
	{
		// Returns the first mission whose group equals the grade, or null. Prerequisite checks use
		// this to read another group's state.
		GuildMissionData aGuildMissionData = m_ListGuildMissionData.Find(rx => ((rx.m_nMissionGroup == aGroupGrade)));
		return aGuildMissionData;		
	}

	/// <summary>
	/// Goes through the missions in list order. Prerequisites are read from their current state, so
	/// a mission evaluated before its prerequisites in the same pass sees their previous state. A
	/// mission with no matching group row for the current member count is locked.
	/// </summary>
	public void SetGuildMissionDataState()
	{
		GuildMissionGroupData aGuildMissionGroupData = null;
		GuildMissionData aGuildMissionData = null;
		for (int i = 0; i < m_ListGuildMissionData.Count; ++i)
		{
			aGuildMissionData = m_ListGuildMissionData[i];
			aGuildMissionGroupData = GetGuildMissionGroupData(m_nGuildMissionMemberCount, aGuildMissionData.m_nMissionGroup);
			if (aGuildMissionGroupData != null && aGuildMissionData != null)
			{
				// An empty prerequisite array locks the mission. Arrays that Parse builds always
				// have at least one element.
				if (aGuildMissionGroupData.m_nArrayOpenGroupIndex.Length > 0)
				{
					SetMissionStateUsingOpenGroupIndex(ref aGuildMissionData, aGuildMissionGroupData.m_nArrayOpenGroupIndex);
				}
				else
				{
					aGuildMissionData.m_eGuildMissionDataState = eGUILD_MISSION_STATE.LOCK;	
				}
			}
			else
			{
				aGuildMissionData.m_eGuildMissionDataState = eGUILD_MISSION_STATE.LOCK;
			}
		}
	}

	/// <summary>
	/// If the first index is -1, the mission is evaluated on its own progress. Otherwise every
	/// listed group's mission must be CLEAR or GETBONUS, and a group with no mission counts as not
	/// done. For example, with [2,3], group 2 CLEAR and group 3 PROGRESS, the success count is 1 of
	/// 2, so the mission stays LOCK.
	/// </summary>
	public void SetMissionStateUsingOpenGroupIndex(ref GuildMissionData aGuildMissionData, int[] aIndex)
	{
		if (aIndex[0] == -1)
		{
			SetMissionState(ref aGuildMissionData);
			return;
		}

		GuildMissionData[] aOpenGuildMissionData = new GuildMissionData[aIndex.Length];
		
		int nSuccessCount = 0;
		for (int i = 0; i < aIndex.Length; ++i)
		{
			aOpenGuildMissionData[i] = GetGuildMissionData(aIndex[i]);

			if (aOpenGuildMissionData[i] != null)
			{
				if (aOpenGuildMissionData[i].m_eGuildMissionDataState == eGUILD_MISSION_STATE.CLEAR || aOpenGuildMissionData[i].m_eGuildMissionDataState == eGUILD_MISSION_STATE.GETBONUS)
				{
					nSuccessCount += 1;
				}	
			}
		}

		if (nSuccessCount >= aIndex.Length)
		{
			SetMissionState(ref aGuildMissionData);
		}
		else
		{
			aGuildMissionData.m_eGuildMissionDataState = eGUILD_MISSION_STATE.LOCK; // 잠김에 대한 표현 처리 .
		}
	}


	/// <summary>
	/// Once successes reach the maximum, the mission is GETBONUS until the reward is received and
	/// CLEAR afterwards. Below the maximum it is PROGRESS.
	/// </summary>
	private void SetMissionState(ref GuildMissionData aGuildMissionData)
	{
		if (aGuildMissionData.m_nMissionSuccessCount >= aGuildMissionData.m_nMissionMaxSuccessCount)
		{
			if (aGuildMissionData.m_bRcvReward == true)
			{
				aGuildMissionData.m_eGuildMissionDataState = eGUILD_MISSION_STATE.CLEAR;
			}
			else
			{
				aGuildMissionData.m_eGuildMissionDataState = eGUILD_MISSION_STATE.GETBONUS;
			}
		}
		else
		{
			aGuildMissionData.m_eGuildMissionDataState = eGUILD_MISSION_STATE.PROGRESS;
		}

	}

	/// <summary>
	/// Returns the text for the matching index. Otherwise it returns the first non-empty text seen
	/// in the list, or an empty string when the list is empty.
	/// </summary>
	public string GetFameStrForEvent(int idx)
	{
		string tempStr = string.Empty;
		foreach(GuildMissionFameData data in mFameStrList)
		{
			if(data.mIndex == idx)
			{
				return data.mStr;
			}
			if(tempStr == string.Empty)
			{
				tempStr = data.mStr;
			}
		}
		return tempStr;
	}

	public void GuildMsgAdd(GUILD_MESSAGE msg)	// 가장 상위 메시지, Reply는 여기에 포함되어야...
	{
		// Appends only when the list is empty or the new messageId is smaller than the last one.
		// This keeps the list in descending id order and drops messages with an equal or larger
		// id.
		if(mGuildMsgList.Count == 0 ||  mGuildMsgList[mGuildMsgList.Count - 1].messageId > msg.messageId)
		{
			mGuildMsgList.Add(msg);
		}
	}

	// 시작 시간과 종료 시간을 구하기 위해
	public DateTime GetCurMissionStartTime()
	{
		DateTime result = mMissionStartTime;
		result.Add(new TimeSpan(0, mMissionPeriod, 0));

		while((Singleton<TimeManager>.Instance.GetCurrentTime() - result).TotalSeconds > 0.0f)
		{
			result = result.Add(new TimeSpan(0, mMissionPeriod, 0));
		}

		return result.Add(new TimeSpan(0, -mMissionPeriod, 0));
	}
	
	/// <summary>
	/// Finds the same boundary as GetCurMissionStartTime and subtracts mEndTime in minutes from it.
	/// With the example above and mEndTime of 10 minutes, it returns 02:50.
	/// </summary>
	public DateTime GetCurMissionEndTime()
	{
		DateTime result = mMissionStartTime;
		result.Add(new TimeSpan(0, mMissionPeriod, 0));
		
		while( (Singleton<TimeManager>.Instance.GetCurrentTime() - result).TotalSeconds > 0.0f)
		{
			result = result.Add(new TimeSpan(0, mMissionPeriod, 0));
		}
		
		return result.Add(new TimeSpan(0, -(int)mEndTime.TotalMinutes, 0));
	}

	/// <summary>
	/// Matches the local player's uId against each member's hub id. Returns null if the player is
	/// not in the loaded list.
	/// </summary>
	public GuildMemberListData GetMyMemberInfo()
	{
		for(int i = 0; i < mGuildMemberList.Count; i++)
		{
			if(mGuildMemberList[i].m_nHubUniqueId == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId)
			{
				return mGuildMemberList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The rank is 1 plus the number of members with strictly higher weekly fame, so ties share a
	/// rank. For example, with fames 50, 30 and 30 and my value of 30, the rank is 2.
	/// </summary>
	public int GetRank(int myWeeklyFame)
	{
		int myRank = 0;

		for (int i = 0; i < mGuildMemberList.Count; i++)
		{
			if (mGuildMemberList[i].m_nWeeklyFame > myWeeklyFame)
			{
				myRank++;
			}
		}

		return myRank + 1;
	}

	/// <summary>
	/// The first request for a uid fetches the texture through HUB2.GetUserInfoFromWWW and stores
	/// it. Later requests return the cached entry until AvatarListClear runs.
	/// </summary>
	public TexInfo GetAvatar(long uid)
	{
		if(!mGuildMemberAvatar.ContainsKey(uid))
		{
			mGuildMemberAvatar.Add(uid, HUB2.GetUserInfoFromWWW(uid));
		}

		return mGuildMemberAvatar[uid];
	}

	public void AvatarListClear()
	{
		mGuildMemberAvatar.Clear();
	}

	public GuildMissionDataSet GetMissionData(int step)
	{
		// Indexes the bundle list with missionSequence, so a value out of range throws. An ID
		// missing from mMissionDataList returns null.
		GuildMissionBundle bundle = mMissionBundleList[missionSequence];
		if(mMissionDataList.ContainsKey(bundle.GetID(step)))
		{
			return mMissionDataList[bundle.GetID(step)];
		}
		else
		{
			return null;
		}
	}

	
	/// <summary>
	/// Returns the first tier, in file order, whose member count is above the current count. For
	/// example, with tiers 20, 30 and 40 and a current count of 25, it returns the 30 tier; a
	/// current count of 40 returns null.
	/// </summary>
	public GuildMemberSet GetNextMemberset( int currentMemberCount )
	{
		foreach( GuildMemberSet item in mMemberSet )
		{
			if( item.mMemberCount > currentMemberCount )
				return item;
		}

		return null;
	}



	public bool IsOwnEmblem(int index)
	{
		return CUtil.Instance.IsBit(index, mEmblemOwnList);
	}

	public string GetEmblemBG( int emblemID )
	{
		EmblemInfo info = GetEmblemInfo(emblemID);

		if (info != null)
		{
			return info.mBGImg;
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Reads guildInfo.emblemId directly, so guildInfo must be set. The GetMyGuild* getters check
	/// for null instead.
	/// </summary>
	public string GetEmblemBG()
	{
		return GetEmblemBG( guildInfo.emblemId );
	}

	public string GetEmblemImgName(int emblemID)
	{
		EmblemInfo info = GetEmblemInfo(emblemID);

		if (info != null)
		{
			return info.mImg;
		}
		
		return string.Empty;
	}

	public string GetEmblemImgName()
	{
		return GetEmblemImgName(guildInfo.emblemId);
	}

	/// <summary>
	/// Returns null for an ID not loaded from Emblem_Set. The image getters turn that into an empty
	/// string.
	/// </summary>
	public EmblemInfo GetEmblemInfo( int id )
	{
		if(mEmblemList.ContainsKey(id))
		{
			return mEmblemList[id];
		}

		return null;
	}
	
	public string GetMyGuildName()
	{
		if(guildInfo != null)
		{
			// The stored name is converted through CUtilPlugin.MakeString. An empty string is
			// returned when no guild info is loaded.
			return CUtilPlugin.Instance.MakeString(guildInfo.guildName);	
		}
		
		return string.Empty;
	}
	
	public string GetMyGuildMasterName()
	{
		if(guildInfo != null)
		{
			return CUtilPlugin.Instance.MakeString(guildInfo.guildMasterName);	
		}
		
		return string.Empty;
	}
	
	public int GetMyGuildMemberMax()
	{
		if(guildInfo != null)
		{
			return guildInfo.memberLimit;	
		}
		
		return 0;
	}
	
	public int GetMyGuildMemberCount()
	{
		if(guildInfo != null)
		{
			return guildInfo.CurrentmemberCount;	
		}
		
		return 0;
	}
	
	public int GetMyGuildEmblemID()
	{
		if(guildInfo != null)
		{
			return guildInfo.emblemId;	
		}
		
		return 0;
	}
	
	public byte GetMyGuildLangType()
	{
		if(guildInfo != null)
		{
			return guildInfo.languageCode;	
		}
		
		return 0;
	}

	public int GetMyGuildFame()
	{
		if(guildInfo != null)
		{
			return guildInfo.fame;	
		}

		return 0;
	}

	public int GetMyGuildWeeklyFame()
	{
		if (guildInfo != null)
		{
			return guildInfo.weeklyFame;	
		}

		return 0;
	}

	/// <summary>
	/// Returns true only when the local member's guildGrade equals 10. Returns false when member
	/// info is not loaded.
	/// </summary>
	public bool IsGuildMaster()
	{
		if(myGuildMemberInfo == null)
		{
			return false;
		}
		
		if(myGuildMemberInfo.guildGrade == 10)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Adds or overwrites the entry in both dictionaries, so the flag texture and code for a uid
	/// always change together.
	/// </summary>
	public void SetNational(long uid, string code)
	{
		if (!mNationalCodeList.ContainsKey(uid))
		{
			mNationalCodeList.Add(uid, TaiManager.Instance.GetInfo(TaiManager.Instance.GetCountryFlagName(code)));
			mNationalCodeListString.Add(uid, code);
		}
		else
		{
			mNationalCodeList[uid] = TaiManager.Instance.GetInfo(TaiManager.Instance.GetCountryFlagName(code));
			mNationalCodeListString[uid] = code;
		}
	}
	
	public string GetNationalString(long uid)
	{
		if (mNationalCodeListString.ContainsKey(uid))
		{
			return mNationalCodeListString[uid];
		}
		
		// Falls back to the code "A1" for users with no stored code.
		return "A1";
	}
	
	public TexInfo GetNational(long uid)
	{
		if (mNationalCodeList.ContainsKey(uid))
		{
			return mNationalCodeList[uid];
		}
		
		// Users with no stored code get the flag resolved from the same "A1" fallback code.
		return TaiManager.Instance.GetInfo(TaiManager.Instance.GetCountryFlagName("A1"));
	}
}

public class GuildMatchCourseSet
{
	/// <summary>
	/// Not initialised here, so it stays null until other code assigns it.
	/// </summary>
	public Dictionary<int, List<int>> mCourseList;
}

public class GuildMatchLeagueSet
{
	public int mLeagueSet_ID;
	public string mLeagueName;
	public int mGtCount;
	public string mFeeType;
	public int mFeeValue;
	public int mFeeCount;
	public int mS_Count;
	public int mE_Count;

	/// <summary>
	/// Copies each argument into the matching field in order, with no validation.
	/// </summary>
	public GuildMatchLeagueSet(int id, string leaguename, int gtcount, string feeType, int feeValue, int feeCount, int sCount, int eCount)
	{
		mLeagueSet_ID = id;
		mLeagueName = leaguename;
		mGtCount = gtcount;
		mFeeType = feeType;
		mFeeValue = feeValue;
		mFeeCount = feeCount;
		mS_Count = sCount;
		mE_Count = eCount;
	}
}
