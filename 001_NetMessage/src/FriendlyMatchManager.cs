/*
 * Loads friendly-match settings when the singleton is constructed and answers lookups over them.
 * Parse reads four timing and head-count values. It then files each match entry by index into a
 * solo table or a best-ball team table, according to the entry's team mode. The lookup methods
 * sort entries by match index and return the first one that meets a tournament or driving-distance
 * condition.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using gs;
using System.Xml;
using System.Globalization;

public class FriendlyMatchManager : Singleton<FriendlyMatchManager>
{
	public double						m_MatchStartTime					=	0;//최대 시간
	public double						m_MatchCountFirst					=	0;//몇명이상일 때 방을 만들어 보조할 것인가?
	public double						m_MatchCountSecond					=	0;//매치 만들 때 총 몇명을 표시해 줄 것인가?
	public double						m_MatchCountSecondRe				=	0;//화면에 표시해줄 인원 체크 시간

	//.................................................................................................
	private Dictionary<int, FriendlyMatch>		m_dicFriendlyMatch						=	new Dictionary<int, FriendlyMatch>();
	private Dictionary<int, FriendlyMatch>		m_dicFriendlyMatchTeam					=	new Dictionary<int, FriendlyMatch>();
	private bool								m_blncheatCourse						=	false;
	
	/// <summary>
	/// The getter returns false whatever value was set, so the stored flag is never read.
	/// </summary>
	public bool cheatCourse //치트용 전체 코스 런칭
	{
		get { return false; }
		set { m_blncheatCourse = value;}
	}
	
	/// <summary>
	/// Construction triggers the file load, so both tables are filled before the singleton is first
	/// used.
	/// </summary>
	public FriendlyMatchManager()
	{
		Parse("GAMEDATA/FriendlyMatchScript");
	}
	
	//.................................................................................................
	public bool Parse(string strFriendlyMatchFile)
	{
		XMLDoc xmlDoc = new XMLDoc(strFriendlyMatchFile);
		//.....................................................
		//FriendlyMatch 에서 사용할 타이머 값
		XmlNodeList itNodesFriendlyMatchTimer = xmlDoc.SelectNodes("/db/FriendlyMatch_Info/TimeCount_Info");
		
        // Only the first TimeCount_Info element is read. If there is none, the indexer gives null
        // and all four values stay 0.
        XmlElement elemFriendlyMatchTimer = itNodesFriendlyMatchTimer[0] as XmlElement;
        if (elemFriendlyMatchTimer != null)
        {
			// Values are parsed with the invariant culture, so "1,500.5" reads as 1500.5 whatever
			// the device locale. A value that fails to parse is reset to 0.
			if(double.TryParse(elemFriendlyMatchTimer.GetAttribute("Max_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_MatchStartTime) == false)
				m_MatchStartTime = 0;
			if(double.TryParse(elemFriendlyMatchTimer.GetAttribute("OpenRoom_People_Count"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_MatchCountFirst) == false)
				m_MatchCountFirst = 0;
			if(double.TryParse(elemFriendlyMatchTimer.GetAttribute("Max_People_Count"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_MatchCountSecond) == false)
				m_MatchCountSecond = 0;
			if(double.TryParse(elemFriendlyMatchTimer.GetAttribute("OpenRoom_People_ReCount"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_MatchCountSecondRe) == false)
				m_MatchCountSecondRe = 0;
        }
		
		
		XmlNodeList itNodes = xmlDoc.SelectNodes("/db/FriendlyMatch_Set/FriendlyMatch_Info");
		
		foreach (XmlNode kNode in itNodes)
		{
			XmlElement elem = kNode as XmlElement;

			FriendlyMatch course = new FriendlyMatch();
			if (course.Parse(elem))
			{
				// Entries with a team mode other than NONE or BESTBALL are parsed but stored in
				// neither table. A repeated index is logged and the later entry is dropped.
				if(course.m_eTeamMode == eTEAM_MATCH_TYPE.NONE)
				{
					if(!m_dicFriendlyMatch.ContainsKey(course.MatchIndex))
						m_dicFriendlyMatch.Add(course.MatchIndex, course);
					else
					{
						Debug.LogError("Duplicated FriendlyMatch["+course.MatchIndex+"]");
						continue;
					}
				}
				else if(course.m_eTeamMode == eTEAM_MATCH_TYPE.BESTBALL)
				{
					if(!m_dicFriendlyMatchTeam.ContainsKey(course.MatchIndex))
						m_dicFriendlyMatchTeam.Add(course.MatchIndex, course);
					else
					{
						Debug.LogError("Duplicated FriendlyMatch["+course.MatchIndex+"]");
						continue;
					}
				}
			}
			else
			{
				Debug.LogError("Invalid FriendlyMatch");
				continue;
			}
		}
		
		return true;
	}
	
	public FriendlyMatch GetFriendlyMatch(int iMatchIndex, eTEAM_MATCH_TYPE type=eTEAM_MATCH_TYPE.NONE)
	{
		// NONE selects the solo table and every other type selects the team table. A missing index
		// gives null.
		Dictionary<int, FriendlyMatch> dic = type == eTEAM_MATCH_TYPE.NONE ? m_dicFriendlyMatch : m_dicFriendlyMatchTeam;
		if(dic == null)
			return null;
		
		if(dic.ContainsKey(iMatchIndex))
		{
			return dic[iMatchIndex];
		}
		return null;
	}

	public FriendlyMatch GetFriendlyMatchFromTour(int iTournament, eTEAM_MATCH_TYPE type=eTEAM_MATCH_TYPE.NONE)
	{
		Dictionary<int, FriendlyMatch> dic = type == eTEAM_MATCH_TYPE.NONE ? m_dicFriendlyMatch : m_dicFriendlyMatchTeam;
		if(dic == null)
			return null;

		// The search always walks the solo list sorted by index, whatever type was passed. Entries
		// without exactly two condition values are logged and skipped, and the lowest-indexed
		// entry for the tournament wins.
		List<FriendlyMatch> list = GetFriendlyMatchSortedList(eTEAM_MATCH_TYPE.NONE);
		
		foreach(FriendlyMatch match in list)
		{
			if(match.m_iMatchConditionValue.Count != 2)
			{
				Singleton<LogManager>.Instance.LogError("GetFriendlyMatchFromTour] Invailid MatchConditionValue.Count : " + match.m_iMatchConditionValue.Count);
				continue;
			}
			
			if(match.m_iTournamentID == iTournament)
			{
				return match;
			}
		}
		
		return null;
	}

	public List<FriendlyMatch> GetFriendlyMatchSortedList(eTEAM_MATCH_TYPE type=eTEAM_MATCH_TYPE.NONE)
	{
		Dictionary<int, FriendlyMatch> dic = type == eTEAM_MATCH_TYPE.NONE ? m_dicFriendlyMatch : m_dicFriendlyMatchTeam;
		if(dic == null)
			return null;

		// Copies the values into a new list, so sorting leaves the dictionary untouched. The order
		// is ascending match index.
		List<FriendlyMatch> ret = new List<FriendlyMatch>(dic.Values);
		ret.Sort(CompareByMatchIndex);	
		return ret;
	}

	static int CompareByMatchIndex(FriendlyMatch fm1, FriendlyMatch fm2)
	{
		return fm1.MatchIndex.CompareTo(fm2.MatchIndex);
	}

	public FriendlyMatch GetAvailFriendlyMatch(float drivingDistance)
	{	
		// The distance is truncated toward zero and tested against an inclusive range. With
		// condition values [200, 300], a drive of 300.9 becomes 300 and matches, while 301 does
		// not. Where ranges overlap, the lowest match index wins.
		int distance = (int)drivingDistance;

		List<FriendlyMatch> list = GetFriendlyMatchSortedList(eTEAM_MATCH_TYPE.NONE);
		
		foreach(FriendlyMatch match in list)
		{
			if(match.m_iMatchConditionValue.Count != 2)
			{
				Singleton<LogManager>.Instance.LogError("GetAvailFriendlyMatch] Invailid MatchConditionValue.Count : " + match.m_iMatchConditionValue.Count);
				continue;
			}
			
			if(match.m_iMatchConditionValue[0] <= distance && distance <= match.m_iMatchConditionValue[1])
			{
				return match;
			}
		}
		
		return null;
	}
}
