/*
 * Loads club, club bag and club cover option definitions from the ComposeScript game data into one
 * dictionary keyed by option index, and looks them up by that index. The singleton parses three
 * node sets of the same file, in order, the first time it is accessed. Every option row becomes a
 * CClubOptionTypeEntity. Its Option_Category picks which typed field Option_Type is parsed into:
 * an enum, a numeric skill, or a list of integers.
 */
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;

//*******************************
// ComposeScript.xml 참조 클래스
//*******************************
public class CComposeScript
{
#region STATIC_METHODS
	/// <summary>
	/// Lazily built singleton. The first access parses all three option sets, and later accesses
	/// return the same object. The results of Parse are not checked, so a failed parse still yields
	/// an instance holding whatever rows were added before the failure.
	/// </summary>
	public static CComposeScript Instance
	{
		get 
		{ 
			if(s_Instance == null)
			{
				s_Instance = new CComposeScript();
				// All three sets fill the same m_CClubOptionTypeEntity dictionary. An index
				// repeated in a later set is logged and skipped, so the earliest set wins.
				s_Instance.Parse( "GAMEDATA/ComposeScript", "/db/ClubOptionListSet/OptionType" );
                s_Instance.Parse("GAMEDATA/ComposeScript", "/db/ClubbagOptionListSet/OptionType");
                s_Instance.Parse("GAMEDATA/ComposeScript", "/db/ClubCoverOptionListSet/OptionType");
            }
			return s_Instance;
		}
	}
	static CComposeScript s_Instance = null;
#endregion

#region INTERNAL_FUNCTIONS

	/// <summary>
	/// Reads every element under nodepath into a CClubOptionTypeEntity and adds it to the
	/// dictionary. Returns false on the first exception. Rows added before that exception stay in
	/// the dictionary, and the remaining rows of this node path are skipped.
	/// </summary>
	bool Parse( string strFile, string nodepath )
	{
		XMLDoc doc = new XMLDoc(strFile);
		
		XmlNodeList allEquipments  = doc.SelectNodes( nodepath );
		try
		{
			foreach( XmlNode node in allEquipments )
			{
				XmlElement equipmentElement = node as XmlElement;
				if (equipmentElement == null) continue;

                //=============
                // 파일 파싱
                //=============

                CClubOptionTypeEntity tList = new CClubOptionTypeEntity();
                // int.Parse and float.Parse throw on a missing or non-numeric attribute. The catch
                // below turns that into a false return for the whole node path.
                tList.m_nIndex = int.Parse(equipmentElement.GetAttribute("Index"));
                tList.m_nGrade = int.Parse(equipmentElement.GetAttribute("Option_Grade"));
                // float.Parse uses the invariant culture, so a decimal such as "0.5" does not depend
                // on the device's separator.
                tList.m_fGetRate = float.Parse(equipmentElement.GetAttribute("Option_Get_Rate"), CultureInfo.InvariantCulture);
                tList.m_sDescKey = equipmentElement.GetAttribute("Option_Detail_Key");
                tList.m_fValue = float.Parse(equipmentElement.GetAttribute("Option_Value"), CultureInfo.InvariantCulture);

                // 카테고리
                if (false == gs.XMLUtil.StringToEnum<gs.CLUBOPTIONCATEGORY>("COC_" + equipmentElement.GetAttribute("Option_Category").ToUpper(), ref tList.m_eCategory))
                {
                    // An unrecognised category is only logged. The entity is still stored, with
                    // m_eCategory left at whatever StringToEnum leaves in it.
                    Debug.Log("CComposeScript" + "CLUBOPTIONCATEGORY Exception : " + equipmentElement.GetAttribute("Option_Category"));
                }

                // Each branch adds its own prefix to the uppercased Option_Type before looking up
                // the enum, so "driver" in a CLUBTYPE row becomes "CT_DRIVER". Fields for the
                // other categories keep their defaults.
                switch (tList.m_eCategory)
                {
                    // 클럽 능력 옵션
                    case gs.CLUBOPTIONCATEGORY.CLUBABILITY:
                    // 클럽백 능력 옵션
                    case gs.CLUBOPTIONCATEGORY.CLUBBAG_ABILITY:
                    // 구극치기 클럽 전용 옵션
                    case gs.CLUBOPTIONCATEGORY.MINIGOLF:
                        {
                            // For example, Option_Type "power" is looked up as "ABT_POWER". A
                            // failed lookup here is not logged.
                            gs.XMLUtil.StringToEnum<NetMessage.eABILITY_TYPE>("ABT_" + equipmentElement.GetAttribute("Option_Type").ToUpper(), ref tList.m_eAbilityType);
                        }
                        break;
                    // 원하는 클럽 세트 옵션
                    case gs.CLUBOPTIONCATEGORY.CLUBSET:
                    // 원하는 클럽 종류 옵션
                    case gs.CLUBOPTIONCATEGORY.CLUBTYPE:
                    // 클럽커버 전용 옵션
                    case gs.CLUBOPTIONCATEGORY.CLUBCOVER:
                        {
                            gs.XMLUtil.StringToEnum<gs.CLUBTYPE>("CT_" + equipmentElement.GetAttribute("Option_Type").ToUpper(), ref tList.m_eClubType);
                        }
                        break;
                    // 지형별 스피드 옵션
                    case gs.CLUBOPTIONCATEGORY.TERRAIN_SPEED:
                        {
                            gs.XMLUtil.StringToEnum<gs.TERRAINGROUP>("TG_" + equipmentElement.GetAttribute("Option_Type").ToUpper(), ref tList.m_eTerrainGroup);
                        }
                        break;
                    // 특성 옵션
                    case gs.CLUBOPTIONCATEGORY.SKILL:
                        {
                            // Skill rows store the numeric ID directly and cast it, with no enum
                            // name lookup. A non-numeric value throws and ends the parse.
                            tList.m_eSkillType = (gs.SKILL)int.Parse(equipmentElement.GetAttribute("Option_Type"));
                        }
                        break;
                    // 무한 보관함 옵션
                    case gs.CLUBOPTIONCATEGORY.INFI_POUCH:
                        {
                            gs.XMLUtil.StringToEnum<NetMessage.eETCITEM_TYPE>("ETC_INFI_" + equipmentElement.GetAttribute("Option_Type").ToUpper(), ref tList.m_ePouchType);
                        }
                        break;
                    case gs.CLUBOPTIONCATEGORY.GROUPSKILL:
                        {
                            // Option_Type is a comma-separated list of integers. Tokens that do
                            // not parse are skipped, so "3,x,5" gives [3, 5].
                            tList.m_lstCourseID = new List<int>();
                            tList.m_lstCourseID.Clear();
                            string[] splitStr = equipmentElement.GetAttribute("Option_Type").Split(',');
                            foreach (string str in splitStr)
                            {
                                int storeVal = -1;
                                if (int.TryParse(str, out storeVal) == false)
                                    continue;

                                tList.m_lstCourseID.Add(storeVal);
                            }
                        }
                        break;
                    case gs.CLUBOPTIONCATEGORY.TUTORIAL_SKIP:
                        {
                            tList.m_lstCourseID = new List<int>();
                            tList.m_lstCourseID.Clear();
                            string[] splitStr = equipmentElement.GetAttribute("Option_Type").Split(',');
                            foreach (string str in splitStr)
                            {
                                int storeVal = -1;
                                if (int.TryParse(str, out storeVal) == false)
                                    continue;

                                tList.m_lstCourseID.Add(storeVal);
                            }
                        }
                        break;
                    // 클럽별 강화시 성능 향상비가 올라감
                    case gs.CLUBOPTIONCATEGORY.CLUB_UPGRADE_POINT:
                    case gs.CLUBOPTIONCATEGORY.CLUBBAG_UPGRADE_POINT:
                        {
                            // Upgrade point rows use the uppercased Option_Type as the enum name
                            // with no prefix added.
                            if (false == gs.XMLUtil.StringToEnum<gs.GPSHOTRESULTTYPE>(equipmentElement.GetAttribute("Option_Type").ToUpper(), ref tList.m_eGPSHOTRESULTTYPE))
                            {
                                Debug.Log("CComposeScript" + "gs.GPSHOTRESULTTYPE Exception : " + equipmentElement.GetAttribute("Option_Type"));
                            }
                        }
                        break;
				case gs.CLUBOPTIONCATEGORY.CLUBSKIP:
				{
					tList.m_lstCourseID = new List<int>();
					tList.m_lstCourseID.Clear();
					string[] splitStr = equipmentElement.GetAttribute("Option_Type").Split(',');
					foreach(string str in splitStr)
					{
						int storeVal = -1;
						if(int.TryParse(str, out storeVal) == false)
							continue;
						
						tList.m_lstCourseID.Add(storeVal);
					}
				}
				break;
                }
                // Option indices must be unique across all three sets. A duplicate is logged with
                // its parsed fields and the first entry is kept.
                if(m_CClubOptionTypeEntity.ContainsKey(tList.m_nIndex))
                {
                    Debug.LogError("cluboption : " + tList.m_nIndex + ", " + tList.m_eCategory + ", " + tList.m_eAbilityType + ", " + tList.m_eClubType + ", " + tList.m_eTerrainGroup + ", " + tList.m_eSkillType);
                }
                else
                    m_CClubOptionTypeEntity.Add(tList.m_nIndex, tList);

            }
        }
		catch ( Exception except )
		{
			// Any exception in this node path is logged here and makes Parse return false.
			Debug.Log( "CComposeScript" + "ClubOptionListSet Exception : " + except );
			return false;
		}
		return true;
	}
	
#endregion
	
	#region PUBLIC_FUNCTIONS
	
	/// <summary>
	/// Returns the option with the given Index attribute, or null when no parsed row has that
	/// index.
	/// </summary>
	public CClubOptionTypeEntity GetClubOptionType(int index)
    {
       if( m_CClubOptionTypeEntity.ContainsKey( index ) )
			return m_CClubOptionTypeEntity[index];
       return null;
    }

	#endregion

#region DATA
    /// <summary>
    /// Keyed by each row's Index attribute and filled only by Parse. The field is public, so
    /// callers can also change it directly.
    /// </summary>
    public Dictionary<int, CClubOptionTypeEntity> m_CClubOptionTypeEntity = new Dictionary<int, CClubOptionTypeEntity>();
#endregion
}
