/*
 * Loads lobby banner settings from an XML file into system flags and three lists (banners, action
 * targets, per-language URL sets), then answers queries against them. GetLobbyBannerShowList
 * filters banners by the local player's level and grade, a date range, a daily time window and a
 * day-of-week range. It then draws one banner per priority value by weighted random choice and
 * returns them in ascending priority. Target and language lookups scan their whole list, so the
 * last match wins. The text helpers fill a localized format key from three detail slots, and the
 * texture helpers try a locale-suffixed name before the plain one across two resource folders;
 * Parse fills the lists every query reads and appends without clearing them.
 */
using UnityEngine;
using gs;

using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;

public class LobbyBannerMgr : Singleton<LobbyBannerMgr>
{
	public bool mSystemActive = false;
	/// <summary>
	/// Upper bound on banner pages; LobbyBannerScrollView and UI_LobbyBanner cap their banner count
	/// at this value.
	/// </summary>
	public int mMaxPage = 0;
	/// <summary>
	/// When true, UI_LobbyBanner uses the time background and shows its clock text.
	/// </summary>
	public bool mTimeActive = false;

	private List<LobbyBannerSet> mBannerList = new List<LobbyBannerSet>();
	private List<LobbyBannerTargetSet> mTargetList = new List<LobbyBannerTargetSet>();
	private List<LobbyBannerLanguageSet> mLanguageList = new List<LobbyBannerLanguageSet>();

	/// <summary>
	/// Returns false if the file is missing or any section throws; for example, a missing attribute
	/// makes Attributes[...] null, so reading .Value throws. Sections are read in order, so a
	/// failure in a later section leaves the earlier lists already filled.
	/// </summary>
	public bool Parse(string strFile)
	{
		XMLDoc kReader = new XMLDoc(strFile, false);
		if (kReader.FileNotFount)
		{
			return false;
		}

		XmlNodeList listSystemInfo = kReader.SelectNodes("/db/System_Set/SystemInfo");
		try
		{
			// With several SystemInfo nodes the last one's values stay; with none, the fields keep
			// their current values.
			foreach (XmlNode nodeInfo in listSystemInfo)
			{
				mSystemActive = gs.XMLUtil.ParseBool(nodeInfo.Attributes["Active"].Value);
				mMaxPage = int.Parse(nodeInfo.Attributes["Max_Page"].Value);
				mTimeActive = gs.XMLUtil.ParseBool(nodeInfo.Attributes["Time_Active"].Value);
			}
		}
		catch (Exception eException)
		{
			Singleton<LogManager>.Instance.LogUnity("MainBannerScript Parse Exception : " + eException);
			return false;
		}

		XmlNodeList listBanner = kReader.SelectNodes("/db/Banner_Set/BannerInfo");
		try
		{
			foreach (XmlNode nodeInfo in listBanner)
			{
				LobbyBannerSet kSet = new LobbyBannerSet(nodeInfo);

				mBannerList.Add(kSet);
			}
		}
		catch (Exception eException)
		{
			Singleton<LogManager>.Instance.LogUnity("MainBannerScript Parse Exception : " + eException);
			return false;
		}

		XmlNodeList listTarget = kReader.SelectNodes("/db/Target_Set/TargetInfo");
		try
		{
			foreach (XmlNode nodeInfo in listTarget)
			{
				LobbyBannerTargetSet kSet = new LobbyBannerTargetSet(nodeInfo);

				mTargetList.Add(kSet);
			}
		}
		catch (Exception eException)
		{
			Singleton<LogManager>.Instance.LogUnity("MainBannerScript Parse Exception : " + eException);
			return false;
		}

		XmlNodeList listLanguage = kReader.SelectNodes("/db/Language_Set/LanguageInfo");
		try
		{
			foreach (XmlNode nodeInfo in listLanguage)
			{
				LobbyBannerLanguageSet kSet = new LobbyBannerLanguageSet(nodeInfo);

				mLanguageList.Add(kSet);
			}
		}
		catch (Exception eException)
		{
			Singleton<LogManager>.Instance.LogUnity("MainBannerScript Parse Exception : " + eException);
			return false;
		}

		return true;

	}

	/// <summary>
	/// Scans every target and keeps the last one whose m_ActionTarget equals actionTarget; returns
	/// an empty string if none match.
	/// </summary>
	public string GetLobbyBannerURL(LobbyBannerSet.eTouchAction type, string actionTarget)
	{
		string moveAreaVal = string.Empty;

		foreach (LobbyBannerTargetSet item in mTargetList)
		{
			if (item.m_ActionTarget.Equals(actionTarget))
			{
				moveAreaVal = item.m_MoveAreaVal;
			}
		}

		return moveAreaVal;
	}

	/// <summary>
	/// Same last-match scan as GetLobbyBannerURL, returning NONE when nothing matches.
	/// </summary>
	public eMOVE_AREA GetLobbyBannerMoveArea(string actionTarget)
	{
		eMOVE_AREA moveArea = eMOVE_AREA.NONE;

		foreach (LobbyBannerTargetSet item in mTargetList)
		{
			if (item.m_ActionTarget.Equals(actionTarget))
			{
				moveArea = item.m_MoveArea;
			}
		}

		return moveArea;
	}

	public int GetPackageSetID(LobbyBannerSet.eTouchAction type, string actionTarget)
	{
		string moveAreaVal = string.Empty;

		foreach (LobbyBannerTargetSet item in mTargetList)
		{
			if (item.m_ActionTarget.Equals(actionTarget))
			{
				moveAreaVal = item.m_MoveAreaVal;
			}
		}

		// No matching target gives 0. Otherwise TryParse turns "1203" into 1203, while a
		// non-numeric value like "abc" fails and leaves 0.
		if( moveAreaVal.Length <= 0 || moveAreaVal == string.Empty )
		{
			return 0;
		}

		int iMiniGemPackageSetID = 0;
		int.TryParse( moveAreaVal, out iMiniGemPackageSetID );
		return iMiniGemPackageSetID;
	}

	// 현재 언어의 URL 스트링
	public string GetLobbyBannerLanguage()
	{
		string languageVal = string.Empty;

		foreach (LobbyBannerLanguageSet item in mLanguageList)
		{
			// Picks the URL set for the current option locale; if one locale has several entries,
			// the last one wins.
			if (item.mLanguage == Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale)
			{
				languageVal = item.mURLSet;
			}
		}

		return languageVal;
	}

	//표시할 배너 리스트
	public List<LobbyBannerSet> GetLobbyBannerShowList()
	{
		List<LobbyBannerSet> packageList = new List<LobbyBannerSet>();

		//현재 시간 체크해서 필요없는 데이터는 삭제
		System.DateTime dateTime = Singleton<TimeManager>.Instance.GetCurrentTime();
		// Time of day only, compared below against each banner's daily start and end times.
		System.TimeSpan currentTime = new System.TimeSpan(dateTime.Hour, dateTime.Minute, dateTime.Second);

		foreach(LobbyBannerSet item in mBannerList)
		{
			//사용 가능한지 체크
			if (!item.mActive) continue;

			// The player's level and grade are compared against inclusive min/max bounds; a banner
			// passes only when both fall inside.
			NetMessage.CHAR_INFO_ info = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
			NetMessage.eCHAR_GRADE _grade = (NetMessage.eCHAR_GRADE)info.grade;
			//레벨 체크
			if (info.level < item.mLevelMin || info.level > item.mLevelMax) continue;
			//등급 체크
			if (_grade < (NetMessage.eCHAR_GRADE)item.mGradeMin || _grade > (NetMessage.eCHAR_GRADE)item.mGradeMax) continue;

			// 날짜 체크
			System.DateTime _start = item.mS_Day.Add(item.mS_Time);
			// Start and end each combine a day with a time; a banner shows from _start inclusive
			// up to _end exclusive.
			System.DateTime _end = item.mE_Day.Add(item.mE_Time);
			if (_start > dateTime) continue;
			if (_end <= dateTime) continue; // 날짜가 끝나는 날에 표시 하도록..
			// 시간 체크	
			if (item.mS_Time > currentTime || item.mE_Time < currentTime) continue;

			// Both ALL means any day. If the end value is not below the start, the current day
			// must lie in start..end inclusive; otherwise the range wraps, so with start 5 and end
			// 1, day values 6 and 0 pass and 3 fails.
			if (item.mS_DayOfWeek == eDAYOFWEEK.ALL && item.mE_DayOfWeek == eDAYOFWEEK.ALL)
			{
				packageList.Add(item);
				continue;
			}
			else if (item.mE_DayOfWeek >= item.mS_DayOfWeek)
			{
				if ((int)CUtil.Instance.GetDayOfWeek(dateTime) >= (int)item.mS_DayOfWeek
						&& (int)item.mE_DayOfWeek >= (int)CUtil.Instance.GetDayOfWeek(dateTime))
				{
					packageList.Add(item);
					continue;
				}
			}
			else
			{
				if ((int)CUtil.Instance.GetDayOfWeek(dateTime) >= (int)item.mS_DayOfWeek)
				{
					packageList.Add(item);
					continue;
				}
				if ((int)CUtil.Instance.GetDayOfWeek(dateTime) <= (int)item.mE_DayOfWeek)
				{
					packageList.Add(item);
					continue;
				}
			}

			
		}


		// 중복에 따른 리스트 정리하기
		List<LobbyBannerSet> CheckList = new List<LobbyBannerSet>();
		// Highest priority among the banners that passed; banners with negative priority fall
		// below the loop's start at 0 and are never picked.
		int PriorityVar = 0;
		for (int i = 0; i < packageList.Count; i++)
		{
			if (PriorityVar < packageList[i].mPriority)
				PriorityVar = packageList[i].mPriority;
		}

		// For each priority 0..max, gather its banners and their summed percents and keep one
		// winner. A priority with no banners gives OverlapCheck an empty list and a total of 0,
		// which returns null and adds nothing.
		for (int Q = 0; Q < (PriorityVar + 1); Q++)
		{
			int PerVar = 0;
			List<LobbyBannerSet> ListVar = new List<LobbyBannerSet>();
			for (int i = 0; i < packageList.Count; i++)
			{
				if (packageList[i].mPriority == Q)
				{
					PerVar += packageList[i].mPriorityPercent;
					ListVar.Add(packageList[i]);
				}
			}
			LobbyBannerSet overlapVar = OverlapCheck(ListVar, PerVar);
			if (overlapVar != null)
				CheckList.Add(overlapVar);
		}

		//정리된 리스트 우선순위에 따른 순서로 넣어주기
		CheckList.Sort(LobbyBannerSort);

		return CheckList;
	}

	// 우선순위 정렬하기
	int LobbyBannerSort(LobbyBannerSet x, LobbyBannerSet y)
	{
		// Ascending by mPriority; ties return 0, which cannot arise from GetLobbyBannerShowList
		// since it keeps one banner per priority.
		if (x.mPriority < y.mPriority)
		{
			return -1;
		}
		if (x.mPriority > y.mPriority)
		{
			return 1;
		}
		return 0;
	}

	// 위에서부터 퍼센트 체크하기
	LobbyBannerSet OverlapCheck(List<LobbyBannerSet> list, int per)
	{
		LobbyBannerSet sendSet = null;
		int perVar = 0;

		// Random.Range with int bounds excludes the maximum, so f runs 0..per. The first item
		// whose running percent sum reaches f wins: with 30 and 70, f of 0..30 picks the first (31
		// of 101 values) and 31..100 picks the second.
		int f = UnityEngine.Random.Range(0, per + 1);

		for (int i = 0; i < list.Count; i++)
		{
			perVar += list[i].mPriorityPercent;
			if (perVar >= f)
			{
				sendSet = list[i];
				break;
			}
		}
		return sendSet;
	}

	//전달되는 데이타에 맞춰서 출력할 텍스트를 조합해서 전달
	public string GetTextKey(LobbyBannerSet data)
	{
		// The localized mRightTxtKey serves as a format string, each of the three type/detail
		// pairs fills one slot, and mTextType1 alone decides whether formatting happens.
		string txtKey = Singleton<LocalizedMgr>.Instance.GetLocalText(data.mRightTxtKey, false);

		string[] txts = { GetTextDetail(data.mTextType1, data.mTextDetail1), GetTextDetail(data.mTextType2, data.mTextDetail2), GetTextDetail(data.mTextType3, data.mTextDetail3) };
		string finalTxt = GetTextCombination(data.mTextType1, txtKey, txts);
		return finalTxt;
	}

	//텍스트의 세부 정보를 가지고 옴
	private string GetTextDetail(LobbyBannerSet.eTextType type, string detail)
	{
		string result = string.Empty;

		switch (type)
		{
			case LobbyBannerSet.eTextType.NONE:
				{
					result = string.Empty;
				}
				break;
			case LobbyBannerSet.eTextType.TIME:
				{
					// Adds the detail hours to the device's local hour and wraps past midnight: 22
					// + 5 = 27 becomes 3. int.Parse throws on a non-numeric detail.
					int time = DateTime.Now.Hour + int.Parse(detail);
					if (time >= 24)
						time %= 24;
					result = time.ToString();
				}
				break;
			case LobbyBannerSet.eTextType.KEY:
				{
					result = Singleton<LocalizedMgr>.Instance.GetLocalText(detail, false);
				}
				break;
			case LobbyBannerSet.eTextType.TEXT:
				{
					result = detail;
				}
				break;
			default:
				result = string.Empty;
				break;
		}

		return result;
	}

	//텍스트 타입과 해당 텍스트를 가지고 text 조합을 하여 전달
	public string GetTextCombination(LobbyBannerSet.eTextType type, string key, string[] details)
	{
		string result = string.Empty;

		switch (type)
		{
			case LobbyBannerSet.eTextType.NONE:
				// NONE returns the key as is, so any {0} placeholders stay literal; every other
				// type formats with all three details.
				return key;

			case LobbyBannerSet.eTextType.TIME:
				result = string.Format(key, details[0], details[1], details[2]);
				break;

			case LobbyBannerSet.eTextType.KEY:
				result = string.Format(key, details[0], details[1], details[2]);
				break;

			case LobbyBannerSet.eTextType.TEXT:
				result = string.Format(key, details[0], details[1], details[2]);
				break;

			default:
				result = string.Format(key, details[0], details[1], details[2]);
				break;
		}

		return result;
	}

	public Texture GetTexture( string path )
	{
		// Tries UGUITexture/LobbyBanner first, then UITextures/Original; returns null when neither
		// has the path.
		Texture tex = ResourceLoader.Load<Texture>( "UGUITexture/LobbyBanner/" + path );
		if (tex == null) 
		{
			tex = ResourceLoader.Load<Texture>("UITextures/Original/" + path );
		}

		return tex;
	}
	// 언어별 로비 배너 텍스처
	public Texture GetGlobalTexture(string path)
	{
		Texture tex = null;
		string strPostFix = string.Empty;
		StringBuilder sb = new StringBuilder(path);

		// Builds the path plus a locale suffix, using "_eng" for any locale not listed; for path
		// "event01" and JP it tries "event01_jpn" in both folders and then plain "event01".
		if (Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.KR ){
			strPostFix = sb.Append("_kor").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.US ){
			strPostFix = sb.Append("_eng").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.JP ){
			strPostFix = sb.Append("_jpn").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.TW ){
			strPostFix = sb.Append("_zhtw").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.CN ){
			strPostFix = sb.Append("_zhcn").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.ETC1 ){
			strPostFix = sb.Append("_frn").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.ETC2 ){
			strPostFix = sb.Append("_ger").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.ETC3 ){
			strPostFix = sb.Append("_esp").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.ETC4 ){
			strPostFix = sb.Append("_prt").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.ETC6 ){
			strPostFix = sb.Append("_thd").ToString();
		}else if ( Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale==NetMessage.eLANGUAGE_CODE.ETC5 ){
			strPostFix = sb.Append("_ind").ToString();
		}else{
			strPostFix = sb.Append("_eng").ToString();
		}

		tex = GetTexture(strPostFix);
		if ( tex == null )
		{
			tex = GetTexture(path);
		}

		return tex;
	}
}
