/*
 * Loads course and hole settings plus course display data from the CourseDataScript game data, and
 * answers lookups by preset ID, course index and hole number. Parse first reads CourseData_Info
 * rows into CCourseDataEntity objects keyed by preset ID. It then reads CourseIndex_Info rows into
 * CCourseIndexEntity objects keyed by course index. The two tables are linked through
 * m_nCourseIndex, which GetCourseIndexDatawithPresetID and GetCourseDataByCourseIndex follow. A
 * shared enumerator field lets callers step through the course index table with a First/Next pair.
 */
using System;
using System.Xml;
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Settings for one hole. The holecup range defaults to 1 through MAX_HOLECUP_COUNT until Parse
/// overwrites it.
/// </summary>
public class CHoleDataEntity
{
    public int m_nHoleNumber = 0;
    public int m_nParNumber = 0;
    public int m_nMinWindAngle = 0;
    public int m_nMaxWindAngle = 0;
    public int m_nMinWindVelocity = 0;
    public int m_nMaxWindVelocity = 0;
	public int m_nMinHolecup = 1;
	public int m_nMaxHolecup = gs.CConst.MAX_HOLECUP_COUNT;
}

/// <summary>
/// One CourseData_Info row. Several presets may point at the same m_nCourseIndex.
/// </summary>
public class CCourseDataEntity
{
    public int m_nPresetID;                                                 // PresetID
    public string m_sCourseName;                                            // Course Name
	public string m_sCourseFullName;										// Full Name
    public int m_nCourseIndex;                                              // Coruse Index
    public int m_nHoleCount;                                                // 홀 개수
    /// <summary>
    /// Always has MAX_HOLE_COUNT slots. Parse fills every slot regardless of m_nHoleCount, so
    /// entries past the course's real hole count still hold parsed data.
    /// </summary>
    public CHoleDataEntity[] m_CHoleData = new CHoleDataEntity[gs.CConst.MAX_HOLE_COUNT];
    public int m_nTemperature;
    public int m_nHumidity;
}

/// <summary>
/// One CourseIndex_Info row, holding the display keys, image names and map positions for a course.
/// </summary>
public class CCourseIndexEntity
{
    public int m_nCourseIndex;                          // Coruse Index
    public string m_sCourseName;                        // CourseName key
	public string m_sCourseFullName;					// CourseFullName key
    public string m_sCourseImage1;                      // Image Filename
    public string m_sCourseImage2;                      // Image Filename
    public string m_sCourseMapImage;                    // Image Filename
    public string m_sCourseRankingIcon;                 // Image Filename
    public string m_sCountryKey;                        // Country Name Key.
    public string m_sLocationKey;                       // Map Location Name Key.
    /// <summary>
    /// Parsed from the "x,y" Point attribute.
    /// </summary>
    public Vector2 m_nPoint;                            // Point
    /// <summary>
    /// Set only when the row has a WorldPoint attribute. Otherwise it and m_WorldAlign keep their
    /// type defaults.
    /// </summary>
    public Vector2 m_nWorldPoint;                       // World Point
    public TextureMgr.AlignOPT m_WorldAlign;
}

// 코스데이터 스크립트 클래스
public class CCourseData
{
#region STATIC_METHODS
	/// <summary>
	/// Lazily built singleton that runs Parse once on first access. The return value of Parse is
	/// ignored, so a partial load still produces an instance.
	/// </summary>
	public static CCourseData Instance
	{
		get 
		{ 
			if(s_Instance == null)
			{
				s_Instance = new CCourseData();
				s_Instance.Parse( "GAMEDATA/CourseDataScript" );
			}
			return s_Instance;
		}
	}
	static CCourseData s_Instance = null;
#endregion
#region INTERNAL_FUNCTIONS
	/// <summary>
	/// Returns false as soon as a course row has a missing or non-numeric field. Courses already
	/// added stay in the dictionary, and the course index section is then never read.
	/// </summary>
	bool Parse( string strFile )
	{
		XMLDoc doc = new XMLDoc(strFile);
		
		XmlNodeList allCourseDatas  = doc.SelectNodes( "/db/CourseData_Set/CourseData_Info" );
		try
		{
			foreach( XmlNode node in allCourseDatas )
			{
				XmlElement elementEquipment = node as XmlElement;
				if (elementEquipment == null) continue;

                CCourseDataEntity entity = new CCourseDataEntity();
			
                // TryParse fails on a missing attribute as well as on non-numeric text, so every
                // listed attribute is required.
                if (false == int.TryParse(elementEquipment.GetAttribute("Preset_ID"), out entity.m_nPresetID))
                    return false;				
				if( false == int.TryParse( elementEquipment.GetAttribute("Course_Index"), out entity.m_nCourseIndex ) )
					return false;

				entity.m_sCourseFullName = elementEquipment.GetAttribute("CourseFullName_KEY");
				entity.m_sCourseName = elementEquipment.GetAttribute("CourseName_KEY");
				if( false == int.TryParse( elementEquipment.GetAttribute("TotalHole"), out entity.m_nHoleCount ) )
				    return false;

				// Every row must supply all seven H{n}_ attributes for each n from 1 to
				// MAX_HOLE_COUNT, even if TotalHole is smaller. For example, n = 3 reads
				// H3_PARINFO, H3_WIND_MIN and so on.
				for (int i = 0; i < gs.CConst.MAX_HOLE_COUNT; ++i)
				{
                    entity.m_CHoleData[i] = new CHoleDataEntity();
					int iHole = i + 1;
                    entity.m_CHoleData[i].m_nHoleNumber = iHole;
                    if( false == int.TryParse( elementEquipment.GetAttribute("H"+iHole+"_PARINFO"), out entity.m_CHoleData[i].m_nParNumber ) )
					    return false;
                    if( false == int.TryParse( elementEquipment.GetAttribute("H" + iHole + "_WIND_MIN"), out entity.m_CHoleData[i].m_nMinWindAngle))
						return false;
                    if (false == int.TryParse(elementEquipment.GetAttribute("H" + iHole + "_WIND_MAX"), out entity.m_CHoleData[i].m_nMaxWindAngle ) )
						return false;
                    if( false == int.TryParse( elementEquipment.GetAttribute("H"+iHole+"_WINDVELOCITY_MIN"), out entity.m_CHoleData[i].m_nMinWindVelocity ) )
						return false;
                    if( false == int.TryParse( elementEquipment.GetAttribute("H"+iHole+"_WINDVELOCITY_MAX"), out entity.m_CHoleData[i].m_nMaxWindVelocity ) )
						return false;
					if( false == int.TryParse( elementEquipment.GetAttribute("H"+iHole+"_HOLECUP_MIN"), out entity.m_CHoleData[i].m_nMinHolecup ) )
						return false;
					if( false == int.TryParse( elementEquipment.GetAttribute("H"+iHole+"_HOLECUP_MAX"), out entity.m_CHoleData[i].m_nMaxHolecup ) )
						return false;

					// An out-of-range holecup is logged but kept as parsed, so a maximum of 0 is
					// stored as 0.
					if( entity.m_CHoleData[i].m_nMinHolecup < 1 || entity.m_CHoleData[i].m_nMinHolecup > gs.CConst.MAX_HOLECUP_COUNT )
					{
						LogManager.Instance.LogError("Invlaid Holecup[" + entity.m_CHoleData[i].m_nMinHolecup + "]");
					}
					if( entity.m_CHoleData[i].m_nMaxHolecup < 1 || entity.m_CHoleData[i].m_nMaxHolecup > gs.CConst.MAX_HOLECUP_COUNT)
					{
						LogManager.Instance.LogError("Invlaid Holecup[" + entity.m_CHoleData[i].m_nMaxHolecup + "]");
					}
				}
				if( false == int.TryParse( elementEquipment.GetAttribute("TEMPERATURE"), out entity.m_nTemperature ) )
					return false;
				if( false == int.TryParse( elementEquipment.GetAttribute("HUMIDITY"), out entity.m_nHumidity ) )
					return false;

                // A repeated Preset_ID is logged and the first row is kept.
                if(m_sCourseDictionary.ContainsKey(entity.m_nPresetID) == false)
                    m_sCourseDictionary.Add(entity.m_nPresetID, entity);
                else
                    LogManager.Instance.LogError("Duplicated CourseData [" + entity.m_nPresetID + "]");
			}
		}
		catch ( Exception except )
		{
			LogManager.Instance.Log("CourseData Exception : " + except);
			return false;
		}

        // The course index table is read only if every course row parsed.
        allCourseDatas = doc.SelectNodes("/db/CourseIndex_Set/CourseIndex_Info");
        try
        {
            foreach (XmlNode node in allCourseDatas)
            {
				CCourseIndexEntity entity = new CCourseIndexEntity();
                // A missing attribute makes Attributes[...] return null. The resulting exception
                // is caught below and Parse returns false.
                entity.m_nCourseIndex = int.Parse(node.Attributes["CourseIndex"].Value);
                entity.m_sCourseName = node.Attributes["CourseName_KEY"].Value;
				entity.m_sCourseFullName = node.Attributes["CourseFullName_KEY"].Value;
                entity.m_sCourseImage1 = node.Attributes["Course_Image1"].Value;
                entity.m_sCourseImage2 = node.Attributes["Course_Image2"].Value;
                entity.m_sCourseMapImage = node.Attributes["Country_Map"].Value;
                entity.m_sCountryKey = node.Attributes["Country_KEY"].Value;
                entity.m_sLocationKey = node.Attributes["Location_KEY"].Value;
                entity.m_sCourseRankingIcon = node.Attributes["CourseRanking_Icon"].Value;
                
                String Point = node.Attributes["Point"].Value;
                // Expects "x,y", for example "120,45" gives (120, 45); Convert.ToSingle reads the
                // invariant culture.
                String[] splitResult = Point.Split(',');

                // A value with no comma leaves splitResult with one element, so reading [1] throws
                // and ends the parse.
                entity.m_nPoint.x = Convert.ToSingle(splitResult[0], CultureInfo.InvariantCulture);
                entity.m_nPoint.y = Convert.ToSingle(splitResult[1], CultureInfo.InvariantCulture);

                XmlElement elementEquipment = node as XmlElement;
                // WorldPoint is optional. Its format is "x,y" or "x,y,align".
                if (elementEquipment != null && elementEquipment.HasAttribute("WorldPoint") == true)
                {
                    Point = node.Attributes["WorldPoint"].Value;
                    splitResult.Initialize();
                    splitResult = Point.Split(',');
                    
                    entity.m_nWorldPoint.x = Convert.ToSingle(splitResult[0], CultureInfo.InvariantCulture);
                    entity.m_nWorldPoint.y = Convert.ToSingle(splitResult[1], CultureInfo.InvariantCulture);
                    // The third field picks the label alignment: 2 gives CENTER_TOP, 6 gives
                    // LEFT_MID and 4 gives RIGHT_MID. Any other number, or text that does not
                    // parse, gives CENTER_BOT. For example, "300,200,6" yields (300, 200) with
                    // LEFT_MID.
                    if (splitResult.Length >= 3)
                    {
                        int align = 0;
                        if(int.TryParse(splitResult[2], out align) == false)
                            align = 0;
                        switch (align)
                        {
                            case 2:
                                entity.m_WorldAlign = TextureMgr.AlignOPT.CENTER_TOP;
                                break;
                            case 6:
                                entity.m_WorldAlign = TextureMgr.AlignOPT.LEFT_MID;
                                break;
                            case 4:
                                entity.m_WorldAlign = TextureMgr.AlignOPT.RIGHT_MID;
                                break;
                            default:
                                entity.m_WorldAlign = TextureMgr.AlignOPT.CENTER_BOT;
                                break;
                        }
                    }
                    else
                    {
                        // With only two fields, the alignment defaults to CENTER_TOP rather than
                        // the CENTER_BOT used for unknown codes.
                        entity.m_WorldAlign = TextureMgr.AlignOPT.CENTER_TOP;
                    }
                }

                // Dictionary.Add throws on a repeated CourseIndex. The catch then makes Parse
                // return false, and the remaining index rows are not read.
                m_sCourseIndexDictionary.Add(entity.m_nCourseIndex, entity);
            }
        }
        catch (Exception except)
        {
            LogManager.Instance.Log("CourseIndex Exception : " + except);
            return false;
        }
		return true;
	}
#endregion
	
#region PUBLIC_FUNCTIONS
	/// <summary>
	/// Returns whichever course the dictionary enumerates first, or null when no course was loaded.
	/// </summary>
	public CCourseDataEntity GetFirstCourseData()
	{
		Dictionary<int, CCourseDataEntity>.Enumerator iter = m_sCourseDictionary.GetEnumerator();
		if( true == iter.MoveNext() )
			return iter.Current.Value;
		return null;
	}
    /// <summary>
    /// Linear scan over all presets. Since presets can share a course index, it returns the first
    /// match found, or null.
    /// </summary>
    public CCourseDataEntity GetCourseDataByCourseIndex(int courseindex)
    {
        System.Collections.IDictionaryEnumerator iter = m_sCourseDictionary.GetEnumerator();
        while (iter.MoveNext() == true)
        {
            CCourseDataEntity entity = (CCourseDataEntity)iter.Entry.Value;
            if (entity.m_nCourseIndex == courseindex)
                return entity;
        }
        return null;
    }
    public CCourseDataEntity GetCourseData( int presetid )
    {
        if (true == m_sCourseDictionary.ContainsKey(presetid))
            return m_sCourseDictionary[presetid];
        return null;
    }
    /// <summary>
    /// holenumber is 1-based. A value outside 1..MAX_HOLE_COUNT throws an index exception, and an
    /// unknown preset returns null.
    /// </summary>
    public CHoleDataEntity GetHoleData( int presetid, int holenumber )
    {
       if( false == m_sCourseDictionary.ContainsKey( presetid ) )
            return null;
        return m_sCourseDictionary[presetid].m_CHoleData[holenumber - 1];
    }
    // Course의 Hole Par Number 리턴
    public int GetParNumberByCourseIndex(int courseindex, int holenumber)
    {
        // An unknown course index is logged and replaced by the first loaded course, so a par
        // value is still returned for it.
        CCourseDataEntity entity = this.GetCourseDataByCourseIndex(courseindex);
        if (entity == null)
        {
			LogManager.Instance.LogError("Invalid Course[" + courseindex.ToString() + "]");
            entity = this.GetFirstCourseData();
        }
        
        return entity.m_CHoleData[holenumber-1].m_nParNumber;
    }

    /// <summary>
    /// Restarts the shared m_itCourseIndex enumerator and returns the first index entry, or null.
    /// It must be called before GetNextCourseIndexData.
    /// </summary>
    public CCourseIndexEntity GetFirstCourseIndexData()
    {
        m_itCourseIndex = m_sCourseIndexDictionary.GetEnumerator();
        if (true == m_itCourseIndex.MoveNext())
            return m_itCourseIndex.Current.Value;
        return null;
    }
    /// <summary>
    /// Advances the same enumerator that GetFirstCourseIndexData reset and returns null once it is
    /// exhausted. Two walks run at the same time interfere with each other.
    /// </summary>
    public CCourseIndexEntity GetNextCourseIndexData()
    {
        if (true == m_itCourseIndex.MoveNext())
            return m_itCourseIndex.Current.Value;
        return null;
    }
    public CCourseIndexEntity GetCourseIndexData(int nCourseIndex)
    {
        if (true == m_sCourseIndexDictionary.ContainsKey(nCourseIndex))
            return m_sCourseIndexDictionary[nCourseIndex];
        return null;
    }

    /// <summary>
    /// Two-step lookup: preset ID to course data, then its m_nCourseIndex to the index entry.
    /// Returns null if either step finds nothing.
    /// </summary>
    public CCourseIndexEntity GetCourseIndexDatawithPresetID(int presetid)
    {
        CCourseDataEntity entity = this.GetCourseData(presetid);
        if (null == entity)
            return null;

        if (true == m_sCourseIndexDictionary.ContainsKey(entity.m_nCourseIndex ))
            return m_sCourseIndexDictionary[entity.m_nCourseIndex];
        return null;
    }

	#endregion
    #region DATA
    /// <summary>
    /// Keyed by Preset_ID and filled only by Parse.
    /// </summary>
    private Dictionary<int, CCourseDataEntity> m_sCourseDictionary = new Dictionary<int, CCourseDataEntity>();
    private Dictionary<int, CCourseIndexEntity> m_sCourseIndexDictionary = new Dictionary<int, CCourseIndexEntity>();

    /// <summary>
    /// Holds the cursor shared by GetFirstCourseIndexData and GetNextCourseIndexData.
    /// </summary>
    private Dictionary<int, CCourseIndexEntity>.Enumerator m_itCourseIndex;
    #endregion
}
