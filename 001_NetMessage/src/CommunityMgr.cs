/*
 * Loads invitation settings and invite reward tiers from the CommunityScript XML when the
 * singleton is constructed, and answers which reward the player's invite count has reached. Parse
 * reads one control element into three flags and stores at most one CommunityData, always under
 * eSERVERINDEX. The reward queries fetch that entry, then pick the Facebook or basic reward list
 * and counter according to PlatformType, so callers should set PlatformType and the counters
 * before querying. GetFirstCommunityData and GetNextCommunityData share one stored enumerator, so
 * an iteration must begin with the first call.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Xml;

public class CommunityMgr : Singleton<CommunityMgr>
{
	private Dictionary<CommunityData.eEVENTVIEW_KEY, CommunityData> _dicDatas = new Dictionary<CommunityData.eEVENTVIEW_KEY, CommunityData>();
	/// <summary>
	/// Cursor shared by GetFirstCommunityData and GetNextCommunityData; only GetFirstCommunityData
	/// resets it, and adding to _dicDatas afterwards makes MoveNext throw
	/// InvalidOperationException.
	/// </summary>
	private Dictionary<CommunityData.eEVENTVIEW_KEY, CommunityData>.Enumerator _dicDatasIter;
	private int nBasicInviteCnt;
	private int nFBInviteCnt;

	private bool bPlayGiftBoxAni;
	private bool bSendInviteMsg;

	const int defaultServerEventIndex = 0;
	const int basicEventIndex = 1;
	
	/// <summary>
	/// Parsing runs here, so the data is loaded once an instance exists; nFBInviteCnt and
	/// ePlatformType keep their default zero values until set from outside.
	/// </summary>
	public CommunityMgr()
	{
		nBasicInviteCnt = 0;
		bPlayGiftBoxAni = false;
		bSendInviteMsg = false;
		
		Parse("GAMEDATA/CommunityScript");
	}

	bool m_NewNotice = false;
	public bool NewNotice
	{
		get { return m_NewNotice; }
	}

	bool m_FaceBookActive = false;
	public bool FaceBookActive
	{
		get { return m_FaceBookActive; }
	}

	bool m_HiveActive = false;
	public bool HiveActive
	{
		get { return m_HiveActive; }
	}

	private gs.eFRIEND_PLAFORM_TYPE ePlatformType;
	public gs.eFRIEND_PLAFORM_TYPE PlatformType
	{
		get { return ePlatformType; }
		set { ePlatformType = value; }
	}

	public bool Parse(string strFile)
	{
		// Only the first Invitation_Control_Info element is read; a missing or non-boolean
		// attribute sets its flag to false, because bool.TryParse writes false on failure.
		XMLDoc xml = new XMLDoc(strFile);
		XmlNodeList nodes = xml.SelectNodes("/db/Invitation_Control_Set/Invitation_Control_Info");
		if (nodes != null && nodes.Count > 0)
		{
			XmlElement element = nodes[0] as XmlElement;
			bool.TryParse(element.GetAttribute("New_Notice"), out m_NewNotice);
			bool.TryParse(element.GetAttribute("Facebook_Active"), out m_FaceBookActive);
			//Hive
			bool.TryParse(element.GetAttribute("Hive_Active"), out m_HiveActive);
		}

		// All Invitation_Info nodes go into one CommunityData.Parse call, and the result is keyed
		// as eSERVERINDEX; if Parse is called again, the existing entry is kept because a present
		// key is never replaced.
		nodes = xml.SelectNodes("/db/Invitation_Set/Invitation_Info");

			CommunityData data = new CommunityData();

			if (data.Parse(nodes) == true)
			{
				data.eKey = CommunityData.eEVENTVIEW_KEY.eSERVERINDEX;

				if (!_dicDatas.ContainsKey(data.eKey))
				{
					_dicDatas.Add(data.eKey, data);
				}
			}

		return true;
	}

	/// <summary>
	/// Returns null when nothing was parsed; the order follows the dictionary's enumeration order.
	/// </summary>
	public CommunityData GetFirstCommunityData()
	{
		_dicDatasIter = _dicDatas.GetEnumerator();
		if (_dicDatasIter.MoveNext() == true)
		{
			return _dicDatasIter.Current.Value;
		}
		return null;
	}

	public CommunityData GetNextCommunityData()
	{
		if (_dicDatasIter.MoveNext() == true)
		{
			return _dicDatasIter.Current.Value;
		}
		return null;
	}

	/// <summary>
	/// Returns null for an unknown key; the reward methods below use the result without a null
	/// check, so they need Parse to have stored the entry.
	/// </summary>
	public CommunityData GetCommunityData(CommunityData.eEVENTVIEW_KEY key)
	{
		if (_dicDatas.ContainsKey(key) == true)
		{
			return _dicDatas[key];
		}
		return null;
	}

	/// <summary>
	/// Same choice as GetIntiveCnt: the Facebook counter for FACEBOOK, the basic counter for every
	/// other platform type.
	/// </summary>
	public int InviteCnt
	{
		get 
		{
			if (ePlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK)
				return nFBInviteCnt;
			else
				return nBasicInviteCnt;
		}
	}

	public int BasicInviteCnt
	{
		get { return nBasicInviteCnt; }
		set { nBasicInviteCnt = value; }
	}
	public int FBInviteCnt
	{
		get { return nFBInviteCnt; }
		set { nFBInviteCnt = value; }
	}

	public bool PlayGiftBoxAni
	{
		get { return bPlayGiftBoxAni; }
		set { bPlayGiftBoxAni = value; }
	}

	public bool SendInviteMsg
	{
		get { return bSendInviteMsg; }
		set { bSendInviteMsg = value; }
	}

	/// <summary>
	/// Always 1, whatever the platform or parsed data.
	/// </summary>
	public int EventIndex
	{
		get 
		{
			return basicEventIndex;
		}
	}

	public int GetIntiveCnt()
	{
		int inviteCount = 0;

		if (ePlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK)
			inviteCount = FBInviteCnt;
		else
			inviteCount = BasicInviteCnt;

		return inviteCount;
	}

	/// <summary>
	/// Walks every active tier of the platform's list and keeps the last one, in list order, whose
	/// nInviteCount is at or below the invite count. Example: thresholds 5, 10, 20 with 12 invites
	/// match 5 and then 10, so tier 10 wins. If nothing matches, type stays eTPYE_CASH and the cash
	/// label is returned.
	/// </summary>
	public string GetCurrentReward(CommunityData.eEVENTVIEW_KEY eventKey = CommunityData.eEVENTVIEW_KEY.eSERVERINDEX)
	{
		string value = string.Empty;
		gs.eREWARD_TYPE type = gs.eREWARD_TYPE.eTPYE_CASH;

		CommunityData data = GetCommunityData(eventKey);
		List<CommunityData.sRewardContainer> reward = data.Rewards;
		List<CommunityData.sRewardContainer> fbReward = data.FBRewards;

		int nRewardListCnt = 0;

		int		inviteCnt = GetIntiveCnt();

		if (ePlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK)
			nRewardListCnt = fbReward.Count;
		else
			nRewardListCnt = reward.Count;

		for (int i = 0; i < nRewardListCnt; ++i)
		{
			List<CommunityData.sRewardContainer> rewardList = 
				(ePlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK) ? fbReward : reward;

			if ( !rewardList[i].bActive )
				continue;
			
			if (inviteCnt >= rewardList[i].nInviteCount)
			{
				value = rewardList[i].sRewardValue;
				type = rewardList[i].eRewardType;
			}
		}

		// Cash and GP return a fixed localized label and drop the value; the eternium types read
		// the value as a goods id and return its item's localized name; ITEM reads it as an item
		// id; any other type returns the raw reward value string.
		if (type == gs.eREWARD_TYPE.eTPYE_CASH)
		{
			
			return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_358");
		}
		else if (type == gs.eREWARD_TYPE.eTPYE_GP)
		{
			return Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_359");
		}
		else if (type == gs.eREWARD_TYPE.eTPYE_ETERNIUM || type == gs.eREWARD_TYPE.eTPYE_ETERNIUM_ITEM)
		{
			// A non-numeric value parses to 0, and that 0 is used as the goods id.
			int rewardValue;
			int.TryParse(value, out rewardValue);
			GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(rewardValue);
			int itemIndex = goods.m_iItemID;
			string name;
			ItemBase itemData = Singleton<ItemManager>.Instance.GetItem(itemIndex);
			if (itemData != null) name = itemData.m_strName;
			else name = string.Empty;
			value = Singleton<LocalizedMgr>.Instance.GetLocalText(name);
		}
		else if (type == gs.eREWARD_TYPE.eTPYE_ITEM)
		{
			int rewardValue;
			int.TryParse(value, out rewardValue);
			int itemIndex = rewardValue;
			string name;
			ItemBase itemData = Singleton<ItemManager>.Instance.GetItem(itemIndex);
			if (itemData != null) name = itemData.m_strName;
			else name = string.Empty;
			value = Singleton<LocalizedMgr>.Instance.GetLocalText(name);
		}
		return value;
	}

	/// <summary>
	/// Largest nInviteCount among active tiers, or 0 when there are none. Example: active 5 and 20
	/// with an inactive 30 gives 20.
	/// </summary>
	public int GetMaxInviteCnt(CommunityData.eEVENTVIEW_KEY eventKey = CommunityData.eEVENTVIEW_KEY.eSERVERINDEX)
	{
		int cnt = 0;
		CommunityData data = GetCommunityData(eventKey);
		List<CommunityData.sRewardContainer> reward = data.Rewards;
		List<CommunityData.sRewardContainer> fbReward = data.FBRewards;

		int nRewardListCnt = 0;

		if (ePlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK)
			nRewardListCnt = fbReward.Count;
		else
			nRewardListCnt = reward.Count;

		for (int i = 0; i < nRewardListCnt; ++i)
		{
			List<CommunityData.sRewardContainer> rewardList =
				(ePlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK) ? fbReward : reward;

			if ( !rewardList[i].bActive )
				continue;
			
			if (cnt < rewardList[i].nInviteCount)
			{
				cnt = rewardList[i].nInviteCount;
			}
		}
		return cnt;
	}

	/// <summary>
	/// True only when the invite count equals an active tier's threshold exactly. Example: with
	/// thresholds 5 and 10, a count of 10 gives true and 11 gives false.
	/// </summary>
	public bool RewardCheck(CommunityData.eEVENTVIEW_KEY eventKey = CommunityData.eEVENTVIEW_KEY.eSERVERINDEX)
	{
		string value = string.Empty;
		gs.eREWARD_TYPE type = gs.eREWARD_TYPE.eTPYE_CASH;

		CommunityData data = GetCommunityData(CommunityData.eEVENTVIEW_KEY.eSERVERINDEX);
		List<CommunityData.sRewardContainer> reward = data.Rewards;
		List<CommunityData.sRewardContainer> fbReward = data.FBRewards;

		int nRewardListCnt = 0;

		int inviteCnt = GetIntiveCnt();

		if (ePlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK)
			nRewardListCnt = fbReward.Count;
		else
			nRewardListCnt = reward.Count;

		for (int i = 0; i < nRewardListCnt; ++i)
		{
			List<CommunityData.sRewardContainer> rewardList =
				(ePlatformType == gs.eFRIEND_PLAFORM_TYPE.FACEBOOK) ? fbReward : reward;
			
			if ( !rewardList[i].bActive )
				continue;
			
			if ( inviteCnt == rewardList[i].nInviteCount)
			{
				return true;
			}
		}

		return false;
	}

}
