/*
 * Loads membership tables once, from the XML resource "GAMEDATA/MembershipScript", and answers
 * lookups keyed by membership ID. The first read of Instance creates the object and runs Parse.
 * Parse reads three sections in order: VIP box timer values, sale shop IDs and active experience
 * level ranges. The queries read those tables without changing them. The experience-level queries
 * first turn a membership type into an ID through VIPManager, then scan that ID's ranges in file
 * order. A missing ID yields 0, -1 or false.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using gs;

public class CVipScript
{
	private static CVipScript s_Instance = null ;

	public static CVipScript Instance
	{
		get
		{
			
			// Parse's return value is not checked. If a section throws, the instance is still
			// kept, with that section and the later ones left partly or wholly empty.
			if(s_Instance == null)
			{
				s_Instance = new CVipScript() ;
				s_Instance.Parse("GAMEDATA/MembershipScript") ;
			}
			
			return s_Instance ;
		}
	}
	
	/// <summary>
	/// Maps a membership ID to its level ranges, kept in the order the rows appear in the file.
	/// </summary>
	private Dictionary<int, List<LevelSet>> m_dicVipExperienceLevel	= new Dictionary<int, List<LevelSet>>() ;

	/// <summary>
	/// Maps a membership ID to a shop ID; the ID is stored as 0 when Sale_Item_ID is missing or not
	/// an integer.
	/// </summary>
	private Dictionary<int, int> m_dicVipExShopIDs = new Dictionary<int, int>() ;

	/// <summary>
	/// Maps a membership ID to the integer TimeValue read for it.
	/// </summary>
	private Dictionary<int, int> m_dicVipBoxTimer = new Dictionary<int, int>() ;

	public CVipScript()
	{
		m_dicVipExperienceLevel.Clear();
		m_dicVipExShopIDs.Clear();	// 멤십정품 상품 DB ID.
		m_dicVipBoxTimer.Clear();	// 무료 방치 보상 보너스.
	}
	
	bool Parse(string strFile)
	{
		XMLDoc xmlDocMyTheme = new XMLDoc(strFile, false) ;
		var VipBoxFree_Set	= xmlDocMyTheme.SelectNodes("/db/VipBoxFree_Set/VIPBOX_Info");
		try
		{
			// A row is skipped when Member_id is missing or not an integer, or when TimeValue does
			// not parse.
			foreach (System.Xml.XmlNode kNode in VipBoxFree_Set)
			{
				//Read XML Attribute here
				var curElement = kNode as System.Xml.XmlElement;
				int iMembershipID = 0 ;
				int iBoosterTimeCount = 0 ;
				if(!curElement.HasAttribute("Member_id") || !int.TryParse(curElement.GetAttribute("Member_id") , out iMembershipID))
				{
					continue;
				}

				if(!int.TryParse(curElement.GetAttribute("TimeValue"), out iBoosterTimeCount))
					continue;

				// When a membership ID appears twice, the later row's value replaces the earlier
				// one.
				if(m_dicVipBoxTimer.ContainsKey(iMembershipID))
				{
					m_dicVipBoxTimer[iMembershipID] = iBoosterTimeCount;
				}
				else
				{
					m_dicVipBoxTimer.Add(iMembershipID, iBoosterTimeCount);
				}
			}
						
		}
		catch (Exception exception)
		{
			// Any exception ends Parse here, so the Discount and experience sections are never
			// read.
			Singleton<LogManager>.Instance.LogError ("CVipScript Vip_Set Exception : " + exception);
			
			return false;
		}

		// membership products.
		var DiscountSet	= xmlDocMyTheme.SelectNodes("/db/Discount_Set/Membership_Info");
		try
		{
			foreach (System.Xml.XmlNode kNode in DiscountSet)
			{
				//Read XML Attribute here
				var curElement = kNode as System.Xml.XmlElement;
				if(curElement == null)
				{
					continue;
				}

				int MembershipID = 0;
				int shopID = 0;
				// Rows whose Member_ID does not parse are dropped. Rows with a valid ID but no
				// usable Sale_Item_ID are still stored, with 0.
				if(int.TryParse(curElement.GetAttribute("Member_ID"), out MembershipID))
				{
					if(!curElement.HasAttribute("Sale_Item_ID") || !int.TryParse(curElement.GetAttribute("Sale_Item_ID"), out shopID))
					{
						shopID = 0;
					}
					
					if(m_dicVipExShopIDs.ContainsKey(MembershipID))
					{
						m_dicVipExShopIDs[MembershipID] = shopID;
			         }
			         else
			         {
				         m_dicVipExShopIDs.Add(MembershipID, shopID);
			         }
				}				
			}
						
		}
		catch (Exception exception)
		{
			Singleton<LogManager>.Instance.LogError ("CVipScript Discount_Set Exception : " + exception);
			
			return false;
		}

		var Vip_Experience_Set	= xmlDocMyTheme.SelectNodes("/db/Vip_Experience_Set/VIP_Experience_Info");
		try
		{
			foreach (System.Xml.XmlNode kNode in Vip_Experience_Set)
			{
				//Read XML Attribute here
				var curElement = kNode as System.Xml.XmlElement;
				if(curElement == null)
				{
					continue;
				}
				// Only rows that XMLUtil.ParseBool reads as true for Active are loaded.
				if(!XMLUtil.ParseBool(curElement.GetAttribute("Active")))
				{
					continue;
				}
				// VIP_Experience_Set
				LevelSet level = new LevelSet();
				int membershipId = 0;
				if(!int.TryParse(curElement.GetAttribute("Member_id") , out membershipId))
				{
					continue;
				}
				if(!int.TryParse(curElement.GetAttribute("MinLevel"),out level.MinLevel))
				{
					continue;
				}
				
				if(!int.TryParse(curElement.GetAttribute("MaxLevel"),out level.MaxLevel))
				{
					continue;
				}

				// A row is added only when Member_id, MinLevel and MaxLevel all parse. Nothing
				// checks that MinLevel does not exceed MaxLevel, or that ranges do not overlap.
				AddLevelList(membershipId, level);
			}
		}
		catch (Exception exception)
		{
			Singleton<LogManager>.Instance.LogError ("CVipScript Vip_Set Exception : " + exception);
			
			return false;
		}
		return true;
	}

	/// <summary>
	/// Appends to the ID's list, so the lookups see ranges in insertion order. A key already mapped
	/// to null gets a fresh one-item list.
	/// </summary>
	public void AddLevelList(int membershipID, LevelSet LvSet)
	{
		if(m_dicVipExperienceLevel.ContainsKey(membershipID))
		{
			if(m_dicVipExperienceLevel[membershipID]==null)
			{
				List<LevelSet> list = new List<LevelSet>();
				list.Clear();
				list.Add(LvSet);

				m_dicVipExperienceLevel[membershipID] = list;
			}
			else
			{
				m_dicVipExperienceLevel[membershipID].Add(LvSet);
			}
		}
		else
		{
			List<LevelSet> list = new List<LevelSet>();
			list.Clear();
			list.Add(LvSet);

			m_dicVipExperienceLevel.Add(membershipID, list);
		}

	}

	public int GetVipBoxHour()
	{
		// Reads the current player's membership from VIPManager and returns 0 when that ID has no
		// timer row.
		int MembershipID = Singleton<VIPManager>.Instance.GetMyMembership();
		if(m_dicVipBoxTimer.ContainsKey(MembershipID))
		{
			return m_dicVipBoxTimer[MembershipID];
		}

		return 0;
	}

	public int GetVipBoxHour(int membershipid)
	{
		if(m_dicVipBoxTimer.ContainsKey(membershipid))
		{
			return m_dicVipBoxTimer[membershipid];
		}

		return 0;
	}

	/// <summary>
	/// Gets the membership salw shop identifier.
	/// 멤십 상품 DB ID 가져오기.
	/// </summary>
	/// <returns>The membership salw shop identifier.</returns>
	/// <param name="membershipid">Membershipid.</param>
	public int GetMembershipSalwShopID(int membershipid)
	{
		if(m_dicVipExShopIDs.ContainsKey(membershipid))
		{
			return m_dicVipExShopIDs[membershipid];
		}

		return 0;
	}

	/// <summary>
	/// Gets the vip experimence max level.
	/// </summary>
	/// <returns>The vip experimence max level.</returns>
	/// <param name="curlevel">Curlevel.</param>
	/// <param name="membershipType">Membership type.</param>
	public int GetVipExperimenceMaxLevel(int curlevel, MEMBERSHIPTYPE membershipType = MEMBERSHIPTYPE.MT_EXPERIENCE)
	{
		// Returns MaxLevel of the first range that contains curlevel, with both bounds inclusive.
		// With ranges [1-10] and [11-20], a curlevel of 15 gives 20 and a curlevel of 25 gives -1.
		// It also gives -1 when the ID has no ranges.
		int iMembershipID = Singleton<VIPManager>.Instance.GetMembershipIDwithPresentType(membershipType);
		if(!m_dicVipExperienceLevel.ContainsKey(iMembershipID))
			return (int)(-1);
		
		List<LevelSet> list = m_dicVipExperienceLevel[iMembershipID];
		foreach(LevelSet levelset in list)
		{
			int temp = curlevel;

			if(levelset.MinLevel <= temp && levelset.MaxLevel >= temp)
			{
				return levelset.MaxLevel;
			}
		}
		return (int)(-1);
	}
	/// <summary>
	/// Gets the next vip experimence level.
	/// </summary>
	/// <returns>The next vip experimence level.</returns>
	/// <param name="curlevel">Curlevel.</param>
	/// <param name="getstartlevel">If set to <c>true</c> 캐쉬상품 구매는 맨 처음거 살 수 있는식으로 해야 되서 추가함.</param>
	/// <param name="membershipType">Membership type.</param>
	public int GetNextVipExperimenceLevel(int curlevel, bool getstartlevel = true, MEMBERSHIPTYPE membershipType = MEMBERSHIPTYPE.MT_EXPERIENCE)
	{
		// Returns the first range, in list order, whose MinLevel is above curlevel: its MinLevel
		// when getstartlevel is true, otherwise its MaxLevel. With [1-10] and [11-20], a curlevel
		// of 5 gives 11 or 20. A curlevel of 20 gives -1. If the rows are not ascending, the range
		// found may not be the nearest one.
		int iMembershipID = Singleton<VIPManager>.Instance.GetMembershipIDwithPresentType(membershipType);
		if(!m_dicVipExperienceLevel.ContainsKey(iMembershipID))
			return (int)(-1);

		List<LevelSet> list = m_dicVipExperienceLevel[iMembershipID];
		foreach(LevelSet levelset in list)
		{
			int temp = curlevel;

			if(levelset.MinLevel > temp)
			{
				return(getstartlevel)? levelset.MinLevel : levelset.MaxLevel;
			}
		}

		return (int)(-1);
	}

	public bool IsVipExperimenceLevel(int curlevel, MEMBERSHIPTYPE membershipType = MEMBERSHIPTYPE.MT_EXPERIENCE)
	{
		int iMembershipID = Singleton<VIPManager>.Instance.GetMembershipIDwithPresentType(membershipType);
		if(!m_dicVipExperienceLevel.ContainsKey(iMembershipID))
			return false;

		List<LevelSet> list = m_dicVipExperienceLevel[iMembershipID];
		foreach(LevelSet levelset in list)
		{
			int temp = curlevel;

			// Both bounds are inclusive, the same test GetVipExperimenceMaxLevel uses.
			if(levelset.MinLevel <= temp && temp <= levelset.MaxLevel)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Inclusive level bounds; Parse fills these public fields directly through TryParse out
	/// arguments.
	/// </summary>
	public class LevelSet
	{
		public int MinLevel;
		public int MaxLevel;
	}

	 
}
