/*
 * Loads background-music rows from the BgmScript game data once, when CBgmScript is constructed,
 * and sorts each file name into either an undated default group or a dated group keyed by
 * Group_Index. GetMainBgmRandom checks the dated groups against the current local time and picks a
 * random file from the first group whose period covers now. When no dated group matches, it falls
 * back to the default group. CBgmGroupEntity holds one group's file list and period and does the
 * random pick.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class CBgmGroupEntity
{
	public DateTime m_sStartTime = new DateTime();	//시작날짜
	public DateTime m_sEndTime = new DateTime();	//종료날짜
	public List<string> m_sBgmFileNameList = new List<string>();	//해당하는 bgm 파일명 그룹

	/// <summary>
	/// Picks uniformly among the file names; the int overload of Random.Range excludes its upper
	/// bound, so the index runs 0..Count-1. Returns string.Empty for an empty group.
	/// </summary>
	public string GetBgmRandom()
	{
		if(m_sBgmFileNameList.Count == 0)
		{
			return string.Empty;
		}

		int nRandom = UnityEngine.Random.Range(0, m_sBgmFileNameList.Count);
		return m_sBgmFileNameList[nRandom];
	}
}

public class CBgmScript : Singleton<CBgmScript>
{
	public CBgmGroupEntity m_sDefaultBgmGroup = new CBgmGroupEntity();	//default
	public Dictionary<int, CBgmGroupEntity> m_sOtherBgmGroupDictionary = new Dictionary<int, CBgmGroupEntity>();	//default group을 제외한 나머지 group

	public CBgmScript()
	{
		Parse("GAMEDATA/BgmScript");
	}

	/// <summary>
	/// 파싱을 합니다.
	/// </summary>
	/// <param name="strFile">파일경로.</param>
	/// <returns></returns>
	private bool Parse(string strFile)
	{
		XMLDoc rDocument = new XMLDoc(strFile, false);
		XmlNodeList rNodeList = rDocument.SelectNodes("/db/BgmScript_Set/BgmScriptInfo");

		try
		{
			foreach (XmlNode rNode in rNodeList)
			{
				XmlElement rFolderElement = rNode as XmlElement;
				if (rFolderElement == null) continue;

				// int.Parse throws on a missing or non-numeric Group_Index; the catch below then
				// returns false, and rows read before it stay in place.
				int nGroupIndex = int.Parse(rFolderElement.GetAttribute("Group_Index"));	//이게 key
				string strBgm = rFolderElement.GetAttribute("contents");
				string strPeriodStart = rFolderElement.GetAttribute("Period_Start");
				string strPeriodEnd = rFolderElement.GetAttribute("Period_End");
				// Only the exact text "0" in both period attributes marks a default row, and such
				// a row's Group_Index is ignored.
				bool bDefault = (strPeriodStart == "0" && strPeriodEnd == "0");

				//1) default 처리
				if(bDefault)
				{
					m_sDefaultBgmGroup.m_sBgmFileNameList.Add(strBgm);
					continue;
				}

				//2) group 처리
				if(!m_sOtherBgmGroupDictionary.ContainsKey(nGroupIndex))
				{
					m_sOtherBgmGroupDictionary.Add(nGroupIndex, new CBgmGroupEntity());
				}
				m_sOtherBgmGroupDictionary[nGroupIndex].m_sBgmFileNameList.Add(strBgm);
				// Every row of a group rewrites the group's dates, so the last row read decides
				// the period; a failed TryParse writes DateTime.MinValue.
				DateTime.TryParse(strPeriodStart, out m_sOtherBgmGroupDictionary[nGroupIndex].m_sStartTime);
				DateTime.TryParse(strPeriodEnd, out m_sOtherBgmGroupDictionary[nGroupIndex].m_sEndTime);
			}
		}
		catch(System.Exception e)
		{
			Singleton<LogManager>.Instance.LogError("CBgmScript Exception : " + e);
			return false;
		}

		return true;
	}

	/// <summary>
	/// 메인화면에서 들을 bgm 을 group 중 랜덤하게 가져옵니다.
	/// </summary>
	/// <returns></returns>
	public string GetMainBgmRandom()
	{
		//다른 group을 조회해본다.
		foreach (KeyValuePair<int, CBgmGroupEntity> pair in m_sOtherBgmGroupDictionary)
		{
			CBgmGroupEntity rEntity = pair.Value;
			// Both bounds are exclusive, and when periods overlap the first match in dictionary
			// enumeration wins; a group left with MinValue dates never matches.
			if(System.DateTime.Now > rEntity.m_sStartTime && System.DateTime.Now < rEntity.m_sEndTime)
			{
				return rEntity.GetBgmRandom();
			}
		}

		//없으면 default를 리턴하도록..
		return m_sDefaultBgmGroup.GetBgmRandom();
	}
}
