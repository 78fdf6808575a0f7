/*
 * Loads shot tuning values from the ShotScript XML once, on first access to Instance, into three
 * public tables: one shot-set record, one shot-control record, and normal-shot entries keyed by
 * level index. Parse reads the three sections in order, each inside its own try block. Any value
 * that fails to parse, or any exception, stops the whole parse, so later sections stay empty.
 * Instance does not check Parse's result, so callers can get an object whose tables are only
 * partly filled.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class CShotScript
{
	private static CShotScript s_Instance = null;

	/// <summary>
	/// Every Shot_Set/Shot_Info element writes the same four fields, so when there are several
	/// elements the last one's values remain.
	/// </summary>
	public CShotSetEntity m_CShotSetData = new CShotSetEntity();
	public CShotControlSetEntity m_CShotControlSetData = new CShotControlSetEntity();
	/// <summary>
	/// Keyed by Level_Index; the first entry for a level is kept and later duplicates are skipped.
	/// </summary>
	public Dictionary<int,CNormalShotSetEntity> m_CNormalShotSetData = new Dictionary<int, CNormalShotSetEntity>();

	public static CShotScript Instance
	{
		get 
		{
			if (s_Instance == null)
			{
				s_Instance = new CShotScript();
				s_Instance.Parse("GAMEDATA/ShotScript");
			}
			return s_Instance;
		}
	}

	private bool Parse(string strFile)
	{
		XMLDoc doc = new XMLDoc(strFile, false);
		XmlNodeList nodeList;

		nodeList = doc.SelectNodes("/db/Shot_Set/Shot_Info");
		try
		{
			foreach (XmlNode node in nodeList)
			{
				XmlElement element = node as XmlElement;

				if (null == element)
					continue;

				// Floats use the invariant culture with thousands separators allowed, so "1,250.5"
				// reads as 1250.5 whatever the device locale. An absent attribute or other text
				// fails TryParse, and Parse returns false at once.
				if (!float.TryParse(element.GetAttribute("PerfectShot"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_CShotSetData.m_fPerfectShot))
					return false;
				if (!float.TryParse(element.GetAttribute("NiceGoodShot"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_CShotSetData.m_fNiceGoodShot))
					return false;
				if (!float.TryParse(element.GetAttribute("Circle"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_CShotSetData.m_fCircle))
					return false;
				if (!float.TryParse(element.GetAttribute("NormalShot_Angle"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_CShotSetData.m_fNormalShot_Angle))
					return false;
			}
		}
		catch (Exception e) 
		{
			Singleton<LogManager>.Instance.LogError("CShotScript/Shot_Set Exception : " + e);
			return false;
		}

		nodeList = doc.SelectNodes("/db/Shot_Control_Set/Shot_Info");
		try
		{
			foreach (XmlNode node in nodeList)
			{
				XmlElement element = node as XmlElement;

				if (null == element)
					continue;

				// Integers use int.TryParse's default integer style and the current culture, so
				// unlike the floats a value with a thousands separator such as "1,000" fails.
				if (!int.TryParse(element.GetAttribute("C_P_Plus_Max"), out m_CShotControlSetData.m_nCPPlusMax))
					return false;
				if (!int.TryParse(element.GetAttribute("C_P_Minus_Max"), out m_CShotControlSetData.m_nCPMinusMax))
					return false;
				if (!float.TryParse(element.GetAttribute("C_P_Plus_1"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_CShotControlSetData.m_fCPPlus1))
					return false;
				if (!float.TryParse(element.GetAttribute("C_P_Plus_2"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_CShotControlSetData.m_fCPPlus2))
					return false;
				if (!float.TryParse(element.GetAttribute("C_P_Minus"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_CShotControlSetData.m_fCPMinus))
					return false;
			}
		}
		catch (Exception e) 
		{
			Singleton<LogManager>.Instance.LogError("CShotScript/Shot_Control_Set Exception : " + e);
			return false;
		}

		nodeList = doc.SelectNodes("/db/Normal_Shot_Set/Shot_Info");
		try
		{
			foreach (XmlNode node in nodeList)
			{
				XmlElement element = node as XmlElement;

				if (null == element)
					continue;

				// A fresh entity is made per element; if a later attribute fails, the entity is
				// dropped and Parse returns false without adding it.
				CNormalShotSetEntity e = new CNormalShotSetEntity();
				if(!int.TryParse(element.GetAttribute("Level_Index"), out e.m_nLevelIndex))
					return false;
				if(!float.TryParse(element.GetAttribute("Probability"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out e.m_fProbability))
					return false;
				if(!float.TryParse(element.GetAttribute("Range"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out e.m_fRange))
					return false;
				// Example: two elements with Level_Index 3 and probabilities 0.2 then 0.5 leave
				// the 0.2 entry in the table.
				if (!m_CNormalShotSetData.ContainsKey(e.m_nLevelIndex))
				{
					m_CNormalShotSetData.Add(e.m_nLevelIndex, e);
				}
			}
		}
		catch (Exception e) 
		{
			Singleton<LogManager>.Instance.LogError("CShotScript/Normal_Shot_Set Exception : " + e);
			return false;
		}

		return true;
	}
}
