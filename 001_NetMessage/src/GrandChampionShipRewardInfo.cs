/*
 * Reads one ranking reward entry from an XML element: a reward index, a rank type, the S_Count and
 * E_Count integers, and exactly three reward slots, each with a type, value and count. Parse reads
 * all three numbered slots every time. Any exception is logged and yields false, with earlier
 * fields and slots left as already written.
 */
using System;
using UnityEngine;
using System.Xml;
using gs;

public class GrandChampionShipRewardInfo
{
	//--------------------------------------------------------------------------------
	//랭킹 보상 정보 입니다
	//--------------------------------------------------------------------------------
	#region 랭킹 보상 정보 입니다
	public enum eRankType
	{
		SCORE = 0,
		RANK = 1,
		/// <summary>
		/// MAX sits after RANK, so its value 2 equals the number of rank types.
		/// </summary>
		MAX,
	}

	private int m_RewardIndex = 0;
	private eRankType m_eRankType = eRankType.SCORE;
	private int m_SCount = 0;
	private int m_ECount = 0;
	public const int MAX_REWARD_ITEM = 3;

	/// <summary>
	/// The three slot arrays are created once with the object and overwritten in place by each
	/// Parse. The getters hand out these same arrays, so a caller's writes change this object.
	/// </summary>
	private eREWARD_TYPE[] m_RewardType = new eREWARD_TYPE[MAX_REWARD_ITEM];
	private int[] m_nRewardValue = new int[MAX_REWARD_ITEM];
	private int[] m_nRewardCount = new int[MAX_REWARD_ITEM];

	public int RewardIndex
	{
		get { return this.m_RewardIndex; }
	}
	public eRankType RankType
	{
		get { return this.m_eRankType; }
	}
	public int SCount
	{
		get { return this.m_SCount; }
	}
	public int ECount
	{
		get { return this.m_ECount; }
	}
	public eREWARD_TYPE[] RewardType
	{
		get { return this.m_RewardType; }
	}
	public int[] RewardValue
	{
		get { return this.m_nRewardValue; }
	}
	public int[] RewardCount
	{
		get { return this.m_nRewardCount; }
	}
	#endregion

	#region iPhoneXML Parsing
	public bool Parse(XmlElement element)
	{
		string strData = string.Empty;
		try
		{
			strData = element.GetAttribute("Reward_Index");
			this.m_RewardIndex = Int32.Parse(strData);

			strData = element.GetAttribute("Rank_Type");
			XMLUtil.StringToEnum(strData.ToUpper(), ref this.m_eRankType);

			strData = element.GetAttribute("S_Count");
			this.m_SCount = Int32.Parse(strData);

			strData = element.GetAttribute("E_Count");
			this.m_ECount = Int32.Parse(strData);


			for (int i = 0; i < MAX_REWARD_ITEM; i++)
			{
				strData = element.GetAttribute(string.Format("Reward_Type_{0}", (i + 1)));
				// Only upper-case NONE marks an empty slot. Every slot needs all three attributes,
				// since a missing value or count reaches Int32.Parse as an empty string and
				// throws.
				if (strData.CompareTo("NONE") != 0)
				{
					XMLUtil.StringToEnum(string.Format("REWARD_{0}", strData.ToUpper()), ref this.m_RewardType[i]);
				}
				else
				{
					this.m_RewardType[i] = eREWARD_TYPE.REWARD_NONE;
				}

				strData = element.GetAttribute(string.Format("Reward_Value_{0}", (i + 1)));
				if (strData.CompareTo("NONE") != 0)
				{
					this.m_nRewardValue[i] = Int32.Parse(strData);
				}
				else
				{
					this.m_nRewardValue[i] = 0;
				}

				strData = element.GetAttribute(string.Format("Reward_Count_{0}", (i + 1)));
				if (strData.CompareTo("NONE") != 0)
				{
					this.m_nRewardCount[i] = Int32.Parse(strData);
				}
				else
				{
					this.m_nRewardCount[i] = 0;
				}
			}
		}
		catch (Exception e)
		{
			Singleton<LogManager>.Instance.LogError("GrandChampionShipRewardInfo Exception : " + e);
			return false;
		}

		return true;
	}
	#endregion
}
