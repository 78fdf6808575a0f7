/*
 * Holds rows of the VIP membership tables built from XML elements. VIPBaseData.Parse reads the
 * required Member_id. Most subclasses override Parse, call the base first and then read their own
 * attributes. On the first missing or malformed attribute they log a warning and return false, and
 * fields already read keep their values. Goods discounts, free-rounding IDs, tournament IDs and
 * tournament rewards are filled through Add methods instead. Their lookups return neutral defaults
 * when nothing matches: 1.0f, false, null or 0.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class VIPBaseData
{
	public int m_iMembershipID;

	public VIPBaseData()
	{
		m_iMembershipID = 0;
	}
	
	public virtual bool		Parse( System.Xml.XmlElement kElement )
	{
		// The attribute name is case-sensitive: only "Member_id" is accepted here.
		if (!kElement.HasAttribute("Member_id")
			|| !Int32.TryParse(kElement.GetAttribute("Member_id"), out m_iMembershipID))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPGoodsData] Member_id is Error!");
			return false;
		}
		return true ;
	}
}

public class VIPEffectData : VIPBaseData
{
	public	int 	Index;
	gs.MEMBERSHIPTYPE	m_eMembershipType;
	public int mShopId;
	
	// 버프.
	public int mRewardTime;
	bool		m_bMainActive;
	bool		m_bDoulbeChance;
	bool		m_bNoHeart;
	bool		m_bDailyHeart;
	int			m_iDailyHeart_Count;

	public string m_strRefundText;		// 잠금해제 박스 보너스 211 -> 212
	public string m_strBenefitText;		// 레벨별 상품 리스트 확률증가 0.80 -> 0.85 추가.

	// No Heart Level Limit.
	int m_MinLv = 0, m_MaxLv = 0;
	#region Property
	public gs.MEMBERSHIPTYPE MemberShipType
	{
		get{ return m_eMembershipType;}
	}
	public bool MainActive
	{
		get{ return m_bMainActive; }
	}
	public bool DoulbeChance
	{
		get{ return m_bDoulbeChance;}
	}
	public bool NoHeart
	{
		get{ return m_bNoHeart;}
	}
	public bool DailyHeart
	{
		get{ return m_bDailyHeart;}
	}
	public int DailyHeart_Count
	{
		get{ return m_iDailyHeart_Count; }
	}
	#endregion
	
	public override bool	Parse( System.Xml.XmlElement kElement)
	{
		if(!base.Parse(kElement)) return false ;
		
		if (!kElement.HasAttribute("Index") ||
			!System.Int32.TryParse(kElement.GetAttribute("Index"), out Index))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] Index is Error!");
			return false;
		}
		
		// The attribute is upper-cased and prefixed before the enum conversion, so
		// Type="Experience" becomes "MT_EXPERIENCE".
		if (!kElement.HasAttribute("Type")||
			!gs.XMLUtil.StringToEnum<gs.MEMBERSHIPTYPE>("MT_"+kElement.GetAttribute("Type").ToUpper(), ref m_eMembershipType))
		{
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] Type is Error!");			
			return false;			
		}

		if (!kElement.HasAttribute("Shop_id") ||
			!Int32.TryParse(kElement.GetAttribute("Shop_id"), out mShopId))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] Shop_id is Error!");
			return false;
		}
		// 버프.
		if (!kElement.HasAttribute("MainActive") ||
			!Boolean.TryParse(kElement.GetAttribute("MainActive"), out m_bMainActive))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] MainActive is Error!");
			return false;
		}
		
		if (!kElement.HasAttribute("Reward_Time") ||
			!System.Int32.TryParse(kElement.GetAttribute("Reward_Time"), out mRewardTime))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] Reward_Time is Error!");
			return false;
		}
		
		if (!kElement.HasAttribute("DoubleChance") ||
			!Boolean.TryParse(kElement.GetAttribute("DoubleChance"), out m_bDoulbeChance))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] DoulbeChance is Error!");
			return false;
		}
		if (!kElement.HasAttribute("NoHeart") ||
			!Boolean.TryParse(kElement.GetAttribute("NoHeart"), out m_bNoHeart))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] NoHeart is Error!");
			return false;
		}

		if(!kElement.HasAttribute("NoHeartMinLevel") || !System.Int32.TryParse(kElement.GetAttribute("NoHeartMinLevel"), out m_MinLv))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] NoHeartMinLevel is Error!");
			return false;
		}

		if(!kElement.HasAttribute("NoHeartMaxLevel") || !System.Int32.TryParse(kElement.GetAttribute("NoHeartMaxLevel"), out m_MaxLv))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] NoHeartMaxLevel is Error!");
			return false;
		}

		if(!kElement.HasAttribute("DailyHeart_Value") || !Int32.TryParse(kElement.GetAttribute("DailyHeart_Value"), out m_iDailyHeart_Count))
		{			
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPEffectData] DailyHeart_Value is Error!");
			return false;
		}
		// DailyHeart is derived from the count, not read from the file. A value of 3 enables it,
		// while 0 or -2 disables it.
		if(m_iDailyHeart_Count <= 0)
		{
			m_bDailyHeart = false;
		}
		else
		{
			m_bDailyHeart = true;
		}

		if(!kElement.HasAttribute("Membership_Benefit_Key"))
		{
			m_strBenefitText = string.Empty;
		}
		else
		{
			m_strBenefitText = kElement.GetAttribute ("Membership_Benefit_Key");
		}

		// A missing key or the text "none", in any letter case, both leave an empty string.
		// Callers then test only for empty.
		if(m_strBenefitText.ToUpper().Equals("NONE"))
		{
			m_strBenefitText = string.Empty;
		}

		if(!kElement.HasAttribute("Refund_Text_Key"))
		{
			m_strRefundText = string.Empty;
		}
		else
		{
			m_strRefundText = kElement.GetAttribute ("Refund_Text_Key");
		}
		
		if(m_strRefundText.ToUpper().Equals("NONE"))
		{
			m_strRefundText = string.Empty;
		}

		return true ;
	}

	/// <summary>
	/// Compares the current player's level from RoomManager with the inclusive
	/// NoHeartMinLevel..NoHeartMaxLevel range. Before Parse both bounds are 0, so only level 0
	/// passes.
	/// </summary>
	public bool CheckMyLv()
	{
		int iLv = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		
		if(iLv >=m_MinLv && iLv <= m_MaxLv)
		{
			return true;
		}

		return false;
	}
}

public class VIPGoodsData : VIPBaseData
{
	/// <summary>
	/// Maps a category to its float value; AddCategory fills it, and a later value for the same
	/// category replaces the earlier one.
	/// </summary>
	public Dictionary<int, float> m_dicCategory;

	public VIPGoodsData()
	{
		m_dicCategory = new Dictionary<int, float>();
		m_dicCategory.Clear();
	}

	/// <summary>
	/// Returns 1.0f for any category never added.
	/// </summary>
	public float Discount(int category)
	{
		if(m_dicCategory.ContainsKey(category))
		{
			return m_dicCategory[category];
		}

		return 1.0f;
	}

	public void AddCategory (int pCategory, float fDiscount)
	{
		if(!m_dicCategory.ContainsKey(pCategory))
		{
			m_dicCategory.Add(pCategory, fDiscount);
		}
		else
		{
			m_dicCategory[pCategory] = fDiscount;
		}
	}	
	
}

public class VIPFreeRoundingData : VIPBaseData
{
	// Membership
	public gs.MEMBERSHIPTYPE m_eMembership; 
	/// <summary>
	/// 멤버쉽 Type[MT_ ~]병합한 값들.
	/// </summary>
	public List<int> m_lstMembershipID;
	public VIPFreeRoundingData()	
	{
		// Starts at MT_MAX until a caller sets the membership type.
		m_eMembership = gs.MEMBERSHIPTYPE.MT_MAX ;
		m_lstMembershipID = new List<int>(); 
	}

	/// <summary>
	/// Skips duplicates, so each ID is held once and CheckMembership is a plain membership test.
	/// </summary>
	public void AddMembership(int MembershipID)
	{
		if(!m_lstMembershipID.Contains(MembershipID))
		{
			m_lstMembershipID.Add (MembershipID);
		}
	}

	public bool CheckMembership(int MembershipID)
	{
		if ( !m_lstMembershipID.Contains(MembershipID) )
			return false;
		return true;
	}
}
		
public class VIPSkillPointData : VIPBaseData
{
	float m_fPointMultiple;
	public float PointMultiple
	{ 
		get{ return m_fPointMultiple; }
	}

	public VIPSkillPointData()
	{
		// Defaults to 1.0f, but if nPointMultiple is present and fails to parse, TryParse writes 0
		// before Parse returns false.
		m_fPointMultiple = 1.0f;
	}

	public override bool Parse ( System.Xml.XmlElement kElement )
	{
		if ( !base.Parse(kElement) ) return false ;
		
		if (!kElement.HasAttribute("nPointMultiple") ||
			!float.TryParse(kElement.GetAttribute("nPointMultiple"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fPointMultiple))
		{
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPSkillPointData] nPointMultiple is Error!");
			return false;
		}
		return true ;
	}
}	


public class VIPDailyRewardData : VIPBaseData
{
	/// <summary>
	/// Both multipliers start at 1. A failed TryParse sets the field to 0. If only
	/// MissionRewardMultiple fails, TotalMulti keeps its newly parsed value.
	/// </summary>
	int m_iTotalMulti = 1;
	public int TotalMulti
	{ 
		get{ return m_iTotalMulti; }
	}
	int m_iMissionsMulti = 1;
	public int MissionsMulti
	{ 
		get{ return m_iMissionsMulti; }
	}

	public VIPDailyRewardData()
	{
		
	}

	public override bool Parse (System.Xml.XmlElement kElement)
	{
		if( !base.Parse(kElement) ) return false ;
		
		
		if (!kElement.HasAttribute("TotalRewardMultiple") ||
		    !System.Int32.TryParse(kElement.GetAttribute("TotalRewardMultiple"), out m_iTotalMulti))
		{
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPDailyRewardData] TotalRewardMultiple is Error!");
			return false;
		}

		if (!kElement.HasAttribute("MissionRewardMultiple") ||
		    !System.Int32.TryParse(kElement.GetAttribute("MissionRewardMultiple"), out m_iMissionsMulti))
		{
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPDailyRewardData] MissionRewardMultiple is Error!");
			return false;
		}
		
		return true;
	}
}



public class VIPTourFeeData : VIPBaseData
{
	/// <summary>
	/// Parse below fills this field, not the base class field, and reads no other shared state.
	/// </summary>
	public int m_iMembershipID;
	bool m_bFree;
	public bool IsFree
	{
		get{ return m_bFree;}
	}

	public VIPTourFeeData()
	{
		
	}

	/// <summary>
	/// GetAttribute returns an empty string for a missing attribute, so TryParse fails quietly: the
	/// ID becomes 0 and IsFree becomes false. Parse still returns true.
	/// </summary>
	public bool 	Parse( System.Xml.XmlElement kElement)
	{

		try
		{
			int.TryParse( kElement.GetAttribute("Member_id"), out m_iMembershipID);
			bool.TryParse( kElement.GetAttribute("TourMode_Free").ToUpper(), out m_bFree );
		}
		catch( System.Exception ex)
		{
			Debug.Log("VIPTourFeeData Parse!! : " + ex);
			return false ;
		}	
		
		return true ;
	}
}

public class VIPGuildFameData : VIPBaseData
{
	int mVIPFame;
	public int VIPFame
	{ 
		get{ return mVIPFame; }
	}

	int mVIPShopID;
	public int VIPShopID
	{ 
		get{ return mVIPShopID; }
	}

	int mVIPItemID;
	public int VIPItemID
	{ 
		get{ return mVIPItemID; }
	}
	
	public VIPGuildFameData()
	{
		
	}


	public override bool Parse (System.Xml.XmlElement kElement)
	{
		if( !base.Parse(kElement) ) return false ;
		
		
		// All three attributes are required, and they are read in this order. A failure stops the
		// reading, so later fields keep 0.
		if (!kElement.HasAttribute("nMultiple_Fame") ||
			!System.Int32.TryParse(kElement.GetAttribute("nMultiple_Fame"), out mVIPFame))
		{
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPGuildFameData] nMultiple_Fame is Error!");
			return false;
		}

		if (!kElement.HasAttribute("nVIP_ShopID") ||
			!System.Int32.TryParse(kElement.GetAttribute("nVIP_ShopID"), out mVIPShopID))
		{
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPGuildFameData] nVIP_ShopID is Error!");
			return false;
		}

		if (!kElement.HasAttribute("nVIP_ItemID") ||
			!System.Int32.TryParse(kElement.GetAttribute("nVIP_ItemID"), out mVIPItemID))
		{
			Singleton<LogManager>.Instance.LogWarning("Parsing VIPGuildFameData] nVIP_ItemID is Error!");
			return false;
		}
		
		return true;
	}
					
}

public class VIPTournamentData : VIPBaseData
{
	List<int> m_lstTourmentIDs;

	public VIPTournamentData()
	{
		m_lstTourmentIDs = new List<int>();
		m_lstTourmentIDs.Clear ();
	}

	/// <summary>
	/// Ignores IDs already present, so the list acts as a set.
	/// </summary>
	public void AddTournament(int tourID)
	{
		if(m_lstTourmentIDs.Contains(tourID)) return;
		m_lstTourmentIDs.Add(tourID);
	}

	public bool CheckMembershipTournament(int tourID)
	{
		if(m_lstTourmentIDs.Contains(tourID))
		{
			return true;
		}
		return false;
	}

}

public class VIPTournamentRewardData : VIPBaseData
{
	public enum REWARD_TYPE
	{
		REWARD_TYPE_STAR = 0,
		REWARD_TYPE_GP,
		REWARD_TYPE_HEART,
		REWARD_TYPE_EXP,
		REWARD_TYPE_MAX,
	}

	public class TournamentReward
	{
		public int m_itournamentIdx;
		public REWARD_TYPE m_eRewardType;
		public int m_iRewardValue;
	}

	/// <summary>
	/// Keyed by each reward's m_itournamentIdx; rows are added through AddTournament, not through
	/// Parse.
	/// </summary>
	Dictionary<int , TournamentReward> m_dicTournamentRewards;
	public VIPTournamentRewardData()
	{
		m_dicTournamentRewards = new Dictionary<int, TournamentReward>();
		m_dicTournamentRewards.Clear();
	}

	public override bool Parse (System.Xml.XmlElement kElement)
	{
		if( !base.Parse(kElement) ) return false ;

		return true;
	}

	public void AddTournament(TournamentReward data)
	{
		// A second reward for the same tournament index replaces the first.
		if(m_dicTournamentRewards.ContainsKey(data.m_itournamentIdx))
		{
			m_dicTournamentRewards[data.m_itournamentIdx] = data;
		}
		else
		{
			m_dicTournamentRewards.Add (data.m_itournamentIdx, data);
		}
	}

	public TournamentReward GetReward(int tourID)
	{
		if(m_dicTournamentRewards.ContainsKey(tourID))
		{
			return m_dicTournamentRewards[tourID];
		}
		return null;
	}

	/// <summary>
	/// Returns 0 when no reward is stored. That result cannot be told apart from a stored reward
	/// whose value is 0.
	/// </summary>
	public int GetRewardValue(int tourID)
	{
		TournamentReward data = GetReward(tourID);

		if(data == null)
		{
			return 0;
		}

		return data.m_iRewardValue;
	}
}
