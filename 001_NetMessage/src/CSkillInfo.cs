/*
 * Builds the skill catalogue from the SkillScript XML, where each active SkillInfo row describes
 * one level of one skill. Rows sharing a Skill_Index fold into a single CSkill. Each row adds a
 * CSkillLevel keyed by its level and overwrites the skill-wide fields, so the last row's values
 * stand, while the max level is the highest seen. The first row of a skill registers it in three
 * lookups: by skill enum, by Order, and by its type plus SKILLTYPE_ALL. The getters then read
 * those lookups. Parse runs once, the first time Instance is used.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class CSkillLevel
{
	public int m_nSkillLevel;
	public int m_nReqLevel;
	/// <summary>
	/// Parse fills this from addPower, addControl and addImapct and sets the fourth slot to 0.
	/// </summary>
	public int[] m_nAddedStat = new int[4];	// power, control, impact, ?
	public float m_fAddedDistancePercent;
	public float m_fAddedSSpin;
	public float m_fAddedClubAngle;
	public float m_fAddedAttackAngle;

	public float m_fSpinBeforeCollision;
	public float m_fSpinAfterCollision;
	public float m_fWindPercent;

	public float m_fFixedDist;
	public float m_fFixedDistPercent;
	/// <summary>
	/// One flag per club index below CT_COUNT; a flag is true only where the row's club column is
	/// exactly "O".
	/// </summary>
	public bool[] m_bAvailableClub = new bool[(int)gs.CLUBTYPE.CT_COUNT];
	/// <summary>
	/// CT_COUNT here means no club is enabled at this level; otherwise these hold the lowest and
	/// highest enabled club indices.
	/// </summary>
	public gs.CLUBTYPE m_eAvailableFirstClub;
	public gs.CLUBTYPE m_eAvailableLastClub;
	public float m_fFailSpinRatio;
	public float m_fFailYAngle;
	public float m_fFailDistRatio;

	public int m_nBuyGP;
	public int m_nBuySP;	
	
	public string m_sSkillDescSideSpin;
	public string m_sSkillDescTopSpin;
	public string m_sSkillDescDistance;
	public string m_sSkillDistance_Union;
}

public class CSkill
{
	public int m_nSkillIndex;
	public gs.SKILL m_eSkill;
	public string m_sSkillName;
	public string m_sSkillDescGuide;
	public string m_sSkillPlayGuide;
	public int m_nSkillOrder;
	public gs.SKILLTYPE m_eSkillType;
	public bool m_bPassive;
	public bool m_bCanFail;
	public float m_fRotateCharacter;
	/// <summary>
	/// The highest Skill_Level among the skill's active rows, not the number of levels.
	/// </summary>
	public int m_nSkillMaxLevel;
	public gs.SKILLDISTANCETYPE m_eSkillDistanceType;
	public bool m_bAvailableAtAllTerrainType;
	public gs.TERRAINTYPE m_eAvailableArea1;
	public gs.TERRAINTYPE m_eAvailableArea2;
	public Dictionary<int, CSkillLevel> m_sSkillLevelDic = new Dictionary<int, CSkillLevel>();
}

public class CSkillInfo
{
	private Dictionary<gs.SKILL, CSkill> m_sSkillDictionary = new Dictionary<gs.SKILL, CSkill>();
	private Dictionary<int, CSkill> m_sSkillOrderDictionary = new Dictionary<int, CSkill>();
	/// <summary>
	/// Each skill appears here twice: under its own type and under SKILLTYPE_ALL, so the ALL list
	/// holds the whole catalogue.
	/// </summary>
	private gs.MultiSortedDictionary<gs.SKILLTYPE, CSkill> m_sSkillTypeDictionary = new gs.MultiSortedDictionary<gs.SKILLTYPE, CSkill>();
	/// <summary>
	/// Maps each club index to its column name in a skill row. Parse looks up every index from 0 to
	/// CT_COUNT-1, so each index needs an entry or the lookup throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<gs.CLUBTYPE, string> SKILLCLUBNAMEDICTIONARY = new Dictionary<gs.CLUBTYPE, string>()
	{
		{gs.CLUBTYPE.CT_1W,"DRIVER"},
		{gs.CLUBTYPE.CT_3W,"WOOD3"},
		{gs.CLUBTYPE.CT_5W,"WOOD5"},
		{gs.CLUBTYPE.CT_3I,"IRON3"},
		{gs.CLUBTYPE.CT_4I,"IRON4"},
		{gs.CLUBTYPE.CT_5I,"IRON5"},
		{gs.CLUBTYPE.CT_6I,"IRON6"},
		{gs.CLUBTYPE.CT_7I,"IRON7"},
		{gs.CLUBTYPE.CT_8I,"IRON8"},
		{gs.CLUBTYPE.CT_9I,"IRON9"},
		{gs.CLUBTYPE.CT_PW,"PWEDGE"},
		{gs.CLUBTYPE.CT_AW,"AWEDGE"},
		{gs.CLUBTYPE.CT_SW,"SWEDGE"},
		{gs.CLUBTYPE.CT_LP,"LONGPUTTER"},
		{gs.CLUBTYPE.CT_MP,"MIDDLEPUTTER"},
		{gs.CLUBTYPE.CT_SP,"SHORTPUTTER"}
	};

	static CSkillInfo s_Instance = null;

	public List<CSkill> GetSkillFromSkillType(gs.SKILLTYPE skillType)
	{
		// Returns null rather than an empty list when no skill of that type was loaded.
		if(!m_sSkillTypeDictionary.ContainsKey(skillType))
		{
			return null;
		}
		return m_sSkillTypeDictionary[skillType];
	}
	

	public static CSkillInfo Instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = new CSkillInfo();
				s_Instance.Parse("Gamedata/SkillScript");
			}
			return s_Instance;
		}
	}

	bool Parse(string strFile)
	{
		XMLDoc doc = new XMLDoc(strFile, false);
		XmlNodeList nodeList;
		
		nodeList = doc.SelectNodes("/db/SkillInfoSet/SkillInfo");
		int nSkillIndex = 0;
		
		int i;
		foreach(XmlNode node in nodeList)
		{
			XmlElement element = node as XmlElement;
			// Indexed attribute reads have no guard: a missing attribute gives a null
			// XmlAttribute, reading .Value throws NullReferenceException, and Parse does not catch
			// it.
			bool bActive = gs.XMLUtil.ParseBool(node.Attributes["Active"].Value);
			// Inactive rows are skipped entirely, so they neither add a level nor raise the max
			// level.
			if (!bActive)
				continue;

			nSkillIndex = int.Parse(node.Attributes["Skill_Index"].Value);
			gs.SKILL eSkillIndex = (gs.SKILL)nSkillIndex;

			// Reusing an existing skill lets later rows for the same Skill_Index add levels to it
			// instead of creating a second object.
			CSkill skill = m_sSkillDictionary.ContainsKey(eSkillIndex)?m_sSkillDictionary[eSkillIndex]:null;
			bool bNew = (skill == null);

			if(skill == null)
			{
				skill = new CSkill();
				skill.m_nSkillMaxLevel = 0;
			}

			skill.m_nSkillOrder = int.Parse(node.Attributes["Order"].Value);
			skill.m_nSkillIndex = nSkillIndex;
			skill.m_eSkill = eSkillIndex;
			// The attribute gets the SKILLTYPE_ prefix before conversion, so "ALL" becomes
			// SKILLTYPE_ALL.
			gs.XMLUtil.StringToEnum("SKILLTYPE_"+node.Attributes["Skill_Type"].Value, ref skill.m_eSkillType);
			skill.m_sSkillName = node.Attributes["SKILL_NAME_KEY"].Value;
			skill.m_sSkillDescGuide = node.Attributes["SKILL_GUIDE_KEY"].Value;
			// This is read through GetAttribute, so an absent SKILL_PLAY_GUIDE_KEY gives an empty
			// string instead of throwing like the indexed reads.
			skill.m_sSkillPlayGuide = element.GetAttribute("SKILL_PLAY_GUIDE_KEY");
			

			CSkillLevel skillLevel = new CSkillLevel();

			skillLevel.m_sSkillDistance_Union = node.Attributes["Distance_Union"].Value;
			skillLevel.m_sSkillDescDistance = node.Attributes["Distance_Desc"].Value;
			skillLevel.m_nSkillLevel = int.Parse(node.Attributes["Skill_Level"].Value);
			skill.m_nSkillMaxLevel = Mathf.Max(skill.m_nSkillMaxLevel, skillLevel.m_nSkillLevel);

			skillLevel.m_nReqLevel = int.Parse(node.Attributes["User_Level"].Value);
			skill.m_bPassive = gs.XMLUtil.ParseBool(node.Attributes["Passive"].Value);
			skillLevel.m_fAddedDistancePercent = float.Parse(node.Attributes["addDistance"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_nAddedStat[0] = int.Parse(node.Attributes["addPower"].Value);
			skillLevel.m_nAddedStat[1] = int.Parse(node.Attributes["addControl"].Value);
			skillLevel.m_nAddedStat[2] = int.Parse(node.Attributes["addImapct"].Value);
			skillLevel.m_nAddedStat[3] = 0;

			skillLevel.m_sSkillDescSideSpin = node.Attributes["Side_Desc"].Value;
			skillLevel.m_sSkillDescTopSpin = node.Attributes["Top_Desc"].Value;

			// Net loft change is plus minus minus: plusLoftAngle 3 and minusLoftAngle 1 give 2.
			// The spin on the next line is derived the same way.
			skillLevel.m_fAddedClubAngle = float.Parse(node.Attributes["plusLoftAngle"].Value, CultureInfo.InvariantCulture) - float.Parse(node.Attributes["minusLoftAngle"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_fAddedSSpin = float.Parse(node.Attributes["plusSpin"].Value, CultureInfo.InvariantCulture) -  float.Parse(node.Attributes["minusSpin"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_fAddedAttackAngle = float.Parse(node.Attributes["yAngle"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_fSpinBeforeCollision = float.Parse(node.Attributes["ollisionSpinBefore"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_fSpinAfterCollision = float.Parse(node.Attributes["collisionSpinAfter"].Value, CultureInfo.InvariantCulture);

			skillLevel.m_fWindPercent = float.Parse(node.Attributes["windEffect"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_fFixedDist = float.Parse(node.Attributes["distLimitAbsolute"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_fFixedDistPercent = float.Parse(node.Attributes["distLimitPercent"].Value, CultureInfo.InvariantCulture);
			// The absolute limit wins over the percent: distLimitAbsolute 50 with distLimitPercent
			// 80 gives FIXEDMETER, and both at 0 gives NORMAL. The type is stored on the skill, so
			// the last row decides it.
			if(skillLevel.m_fFixedDist > 0)
			{
				skill.m_eSkillDistanceType = gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_FIXEDMETER;
			}
			else if(skillLevel.m_fFixedDistPercent > 0)
			{
				skill.m_eSkillDistanceType = gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_FIXEDPERCENT;
			}
			else
			{
				skill.m_eSkillDistanceType = gs.SKILLDISTANCETYPE.SKILLDISTANCETYPE_NORMAL;
			}

			skill.m_fRotateCharacter = float.Parse(node.Attributes["charRotate"].Value, CultureInfo.InvariantCulture);
			skill.m_bCanFail = gs.XMLUtil.ParseBool(node.Attributes["enableFail"].Value);
			skillLevel.m_fFailSpinRatio = float.Parse(node.Attributes["failSpin"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_fFailYAngle = float.Parse(node.Attributes["failYAngle"].Value, CultureInfo.InvariantCulture);
			skillLevel.m_fFailDistRatio = float.Parse(node.Attributes["failPower"].Value, CultureInfo.InvariantCulture);

			// Both start at the CT_COUNT sentinel so the loop can tell whether a first enabled
			// club has been found yet.
			skillLevel.m_eAvailableFirstClub = gs.CLUBTYPE.CT_COUNT;
			skillLevel.m_eAvailableLastClub = gs.CLUBTYPE.CT_COUNT;
			skillLevel.m_nBuyGP = int.Parse(node.Attributes["BUY_GP"].Value);
			skillLevel.m_nBuySP = int.Parse(node.Attributes["BUY_SP"].Value);
			// Example: if only IRON5 through IRON9 are "O", first becomes CT_5I and last becomes
			// CT_9I. Gaps between them are allowed and show only in the flag array.
			for(i = 0; i < (int)gs.CLUBTYPE.CT_COUNT; ++i)
			{
				skillLevel.m_bAvailableClub[i] = node.Attributes[SKILLCLUBNAMEDICTIONARY[(gs.CLUBTYPE)i]].Value.Equals("O");
				if(skillLevel.m_bAvailableClub[i])
				{
					if(skillLevel.m_eAvailableFirstClub == gs.CLUBTYPE.CT_COUNT)
					{
						skillLevel.m_eAvailableFirstClub = (gs.CLUBTYPE)i;
					}
					skillLevel.m_eAvailableLastClub = (gs.CLUBTYPE)i;
				}
			}

			// "ALL" enables every terrain and leaves both areas at TT_UNKNOWN; otherwise both
			// terrain columns must parse as integers.
			skill.m_bAvailableAtAllTerrainType = node.Attributes["enableTerrain1"].Value.Equals("ALL");
			skill.m_eAvailableArea1 = gs.TERRAINTYPE.TT_UNKNOWN;
			skill.m_eAvailableArea2 = gs.TERRAINTYPE.TT_UNKNOWN;
			
			if(!skill.m_bAvailableAtAllTerrainType)
			{
				// Terrain columns are one-based: "3" becomes TERRAINTYPE value 2, and 0 leaves the
				// area at TT_UNKNOWN.
				int nAvailableTerrain1 = int.Parse(node.Attributes["enableTerrain1"].Value) - 1;
				int nAvailableTerrain2 = int.Parse(node.Attributes["enableTerrain2"].Value) - 1;
				if(nAvailableTerrain1 >= 0)
				{
					skill.m_eAvailableArea1 = (gs.TERRAINTYPE)nAvailableTerrain1;
				}
				if(nAvailableTerrain2 >= 0)
				{
					skill.m_eAvailableArea2 = (gs.TERRAINTYPE)nAvailableTerrain2;
				}
			}

			// Dictionary.Add throws ArgumentException if one skill has two active rows with the
			// same Skill_Level.
			skill.m_sSkillLevelDic.Add(skillLevel.m_nSkillLevel, skillLevel);
			// Registration happens only for a skill's first row, so the Order and type keys come
			// from that row even if later rows change m_nSkillOrder or m_eSkillType. Two skills
			// with the same Order make the order Add throw.
			if(bNew)
			{
				m_sSkillDictionary.Add(skill.m_eSkill, skill);
				m_sSkillTypeDictionary.Add(skill.m_eSkillType, skill);
				m_sSkillTypeDictionary.Add(gs.SKILLTYPE.SKILLTYPE_ALL, skill);
				m_sSkillOrderDictionary.Add(skill.m_nSkillOrder, skill);
			}
		}
		
		return true;
	}

	public CSkill GetSkill(gs.SKILL skill)
	{
		if(m_sSkillDictionary.ContainsKey(skill))
		{
			return m_sSkillDictionary[skill];
		}

		// Unlike the other getters, a miss here is logged as an error before null is returned.
		Singleton<LogManager>.Instance.LogUnityError("skill not found : " + skill);
		return null;
	}
	
	public CSkill GetSkillAtOrder(int order)
	{
		if(m_sSkillOrderDictionary.ContainsKey(order))
		{
			return m_sSkillOrderDictionary[order];
		}
		return null;
	}


	public CSkillLevel GetSkillLevel(gs.SKILL skill, int skilllevel)
	{
		if(!m_sSkillDictionary.ContainsKey(skill))
			return null;
		
		if(!m_sSkillDictionary[skill].m_sSkillLevelDic.ContainsKey(skilllevel))
			return null;
		
		return m_sSkillDictionary[skill].m_sSkillLevelDic[skilllevel];
	}

	public Dictionary<gs.SKILL, CSkill>.Enumerator GetAllSkillEnumerator ()
	{
		return m_sSkillDictionary.GetEnumerator();
	}
	
	public string GetLocalizedSkillName(gs.SKILL skill)
	{
		// The key is built from the enum's numeric value, so a skill with value 12 asks for
		// "SKILL_NAME_12"; the SKILL_NAME_KEY that Parse read is not used.
		return Singleton<LocalizedMgr>.Instance.GetLocalText("SKILL_NAME_"+((int)skill));
	}
}
