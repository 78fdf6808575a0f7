/*
 * Loads per-feature switches from the GAMEDATA/FuntionScript XML into a dictionary keyed by each
 * element's Ui_Provision attribute. The load runs once, on first access to Instance. Callers then
 * ask whether a feature is on for a player level or at a moment in time, or read its numeric
 * value. An unknown key reads as off or as 0.
 */
using gs;
using System.Collections.Generic;

public class CFunctionSetEntity
{
	public bool m_bActive;
	public string m_tUIProvision;
	public float m_fValue;
	public int m_nMinLV;
	public int m_nMaxLV;
	// the period it is in force; without one, always
	public System.DateTime m_StartTime = System.DateTime.MinValue;
	public System.DateTime m_EndTime = System.DateTime.MaxValue;
}

public class CFunctionScript
{
	private static CFunctionScript s_Instance = null ;
	public static CFunctionScript Instance
	{
		get
		{
			if ( null == s_Instance )
			{
				s_Instance = new CFunctionScript() ;
				// The result of Parse is not checked, so after a failure the instance keeps only
				// the entries read before the failing element.
				s_Instance.Parse( "GAMEDATA/FuntionScript" );
			}
			
			return s_Instance ;
		}
	}
	
	public CFunctionScript()
	{
	}

	public Dictionary< string, CFunctionSetEntity > m_CFunctionSetData = new Dictionary<string, CFunctionSetEntity>();

	private bool Parse( string strFile )
	{
		XMLDoc doc = new XMLDoc( strFile, false );

		System.Xml.XmlNodeList nodelist = doc.SelectNodes( "/db/Funtion_Set/Funtion_Info" );
		try
		{
			foreach ( System.Xml.XmlNode node in nodelist )
			{
				if ( !( node is System.Xml.XmlElement) ) continue;
				System.Xml.XmlElement element = node as System.Xml.XmlElement;

				CFunctionSetEntity entity  = new CFunctionSetEntity();
				entity.m_bActive = gs.XMLUtil.ParseBool( element.GetAttribute( "Active" ) );
				entity.m_tUIProvision = element.GetAttribute( "Ui_Provision" );

				// Value is read with the invariant culture and thousands separators allowed, so
				// "1,500.5" gives 1500.5. A bad Value, Min_LV or Max_LV stops the whole load with
				// false.
				if ( false == float.TryParse( element.GetAttribute( "Value" ), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out (entity.m_fValue) ) ) return false;
				if ( false == int.TryParse( element.GetAttribute( "Min_LV" ), out (entity.m_nMinLV) ) ) return false;
				if ( false == int.TryParse( element.GetAttribute( "Max_LV" ), out (entity.m_nMaxLV) ) ) return false;
				// An unparsable date throws, and the catch below logs it and returns false.
				if ( element.HasAttribute( "Start_Time" ) ) entity.m_StartTime = System.DateTime.Parse( element.GetAttribute( "Start_Time" ) );
				if ( element.HasAttribute( "End_Time" ) ) entity.m_EndTime = System.DateTime.Parse( element.GetAttribute( "End_Time" ) );

				// On a duplicate Ui_Provision the first element wins and later ones are dropped.
				if ( false == m_CFunctionSetData.ContainsKey( entity.m_tUIProvision ) )
				{
					m_CFunctionSetData.Add( entity.m_tUIProvision, entity );
				}
			}
		}
		catch ( System.Exception e )
		{
			Singleton<LogManager>.Instance.LogError( "CShotScript/Funtion_Set Exception : " + e );
			return false;
		}

		return true ;
	}

	public bool GetActive(string UIProvision, int level)
	{
		// Both level bounds are inclusive: with Min_LV 5 and Max_LV 10, level 10 returns m_bActive
		// and level 11 returns false.
		if ( m_CFunctionSetData.ContainsKey(UIProvision) && level >= m_CFunctionSetData[UIProvision].m_nMinLV && level <= m_CFunctionSetData[UIProvision].m_nMaxLV )
		{
			return m_CFunctionSetData[UIProvision].m_bActive;
		}
		return false;
	}

	/// <summary>
	/// Whether the function is on at the given time (within its period).
	/// </summary>
	public bool GetActive(string UIProvision, System.DateTime time)
	{
		if ( m_CFunctionSetData.ContainsKey(UIProvision) && time >= m_CFunctionSetData[UIProvision].m_StartTime && time <= m_CFunctionSetData[UIProvision].m_EndTime )
		{
			return m_CFunctionSetData[UIProvision].m_bActive;
		}
		return false;
	}

	public float GetValue(string UIProvision)
	{
		if (m_CFunctionSetData.ContainsKey(UIProvision))
		{
			return m_CFunctionSetData[UIProvision].m_fValue;
		}
		// A configured Value of 0 and a missing key give the same result here.
		return 0f;
	}
}
