/*
 * Reads one course entry from an XML element's attributes into read-only fields: match and
 * tournament indexes, a cut score, two restriction flags and a tee range. Parse converts the
 * attributes in a fixed order and, on the first exception, logs it and returns false. Fields set
 * before the failure keep their new values.
 */
using System;
using UnityEngine;
using System.Xml;
using gs;

public class GrandChampionShipCourseInfo
{
	private int m_nMatchIndex = 0;
	private int m_nTournamentIndex = 0;
	private int m_nCutScore = 0;
	private bool m_bNoitem = false;
	private bool m_bNoSkill = false;
	private int m_TeeMin = 0;
	private int m_TeeMax = 0;

	public int MatchIndex { get { return this.m_nMatchIndex; } }
	public int TournamentIndex { get { return this.m_nTournamentIndex; } }
	public int CutScore { get { return this.m_nCutScore; } }
	public bool NoItem { get { return this.m_bNoitem; } }
	public bool NoSkill { get { return this.m_bNoSkill; } }
	public int TeeMin { get { return this.m_TeeMin; } }
	public int TeeMax { get { return this.m_TeeMax; } }

	#region iPhoneXML Parsing
	public bool Parse(XmlElement element)
	{
		string strData = string.Empty;
		try
		{
			strData = element.GetAttribute("Match_Index");
			this.m_nMatchIndex = Int32.Parse(strData);

			strData = element.GetAttribute("Tournament_Index");
			this.m_nTournamentIndex = Int32.Parse(strData);

			strData = element.GetAttribute("Cut_Score");
			// ToUpper makes "none", "None" and "NONE" all mean no cut score, stored as 0; any
			// other text must be an integer.
			if (strData.ToUpper().CompareTo("NONE") == 0)
			{
				this.m_nCutScore = 0;
			}
			else
			{
				this.m_nCutScore = Int32.Parse(strData);
			}
			strData = element.GetAttribute("Noitem_Set");
			// Boolean.Parse accepts only True or False, in any letter case; a missing attribute
			// comes back as an empty string and throws.
			this.m_bNoitem = Boolean.Parse(strData);

			strData = element.GetAttribute("Noskill_Set");
			this.m_bNoSkill = Boolean.Parse(strData);

			strData = element.GetAttribute("Tee_Min");
			this.m_TeeMin = Int32.Parse(strData);

			strData = element.GetAttribute("Tee_Max");
			this.m_TeeMax = Int32.Parse(strData);
		}
		catch (Exception e)
		{
			Singleton<LogManager>.Instance.LogError("GrandChampionShipCourseInfo Exception : " + e);
			return false;
		}

		return true;
	}
	#endregion
}
