/*
 * Counts one step per call when the current tournament passes two optional filters. Value2 lists
 * allowed game types and Value1 lists allowed course indexes, each comma separated, and "NONE"
 * turns that filter off. Both dictionaries serve only as sets, with every value 0. The game type
 * is checked before the course, and a missing tournament stops the check.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class ArchiveType_HoleIn : ArchiveType
{
	private Dictionary<int, int> mCourseList = new Dictionary<int, int>();
	private Dictionary<gs.Tournament.GAME_TYPE, int> mGameTypeList = new Dictionary<gs.Tournament.GAME_TYPE, int>(new GAME_TYPEComparer());

	private bool mEnableCourse;
	private bool mEnableType;

	public override bool Parse(XmlElement kElement)
	{
		// CourseType
		string sStr1 = kElement.GetAttribute("Value1");

		if (sStr1 != "NONE")
		{
			//Dictionary<Gamename, value> 에 넣는 방식
			char[] delimiterChars = { ',' };
			string[] sCourseTokens = sStr1.Split(delimiterChars);
			
			for (int index = 0; index < sCourseTokens.GetLength(0); index++)
			{
				// A repeated index makes Dictionary.Add throw, and a non-numeric token makes
				// Convert.ToInt32 throw.
				mCourseList.Add(System.Convert.ToInt32(sCourseTokens[index]), 0);
			}
			
			mEnableCourse = true;
		}

		// GameType
		string sStr2 = kElement.GetAttribute("Value2");
		
		if (sStr2 != "NONE")
		{
			//Dictionary<Gamename, value> 에 넣는 방식
			char[] delimiterChars = { ',' };
			string[] sGameTypeTokens = sStr2.Split(delimiterChars);
			
			for (int index = 0; index < sGameTypeTokens.GetLength(0); index++)
			{
				gs.Tournament.GAME_TYPE eType = default(gs.Tournament.GAME_TYPE);

				// Tokens are upper-cased and prefixed, so "mp" is looked up as GAME_TYPE_MP. A
				// type is added only when StringToEnum returns true.
				if(gs.XMLUtil.StringToEnum<gs.Tournament.GAME_TYPE>("GAME_TYPE_" + sGameTypeTokens[index].ToUpper(), ref eType))
					mGameTypeList.Add(eType, 0);
			}
			
			mEnableType = true;
		}

		return base.Parse(kElement);
	}

	public override void CheckProgress(float fValue=0)
	{
		if(Singleton<RoomManager>.Instance.CurTournament == null) return;

		if(mEnableType)
		{
			// 현재 게임 타입이 조건난에 설정된 게임이 아니면 리턴
			if(!mGameTypeList.ContainsKey(Singleton<RoomManager>.Instance.CurTournament.m_eGameType)) return;
		}

		if(mEnableCourse)
		{
			CCourseDataEntity data = CCourseData.Instance.GetCourseData(Singleton<RoomManager>.Instance.CurTournament.m_CoursePreset);

			// While a real-room game type and room info are both set, that room's preset replaces
			// the tournament preset for the course lookup.
			if(Singleton<RealRoomManager>.Instance.CurGameType != null && Singleton<RealRoomManager>.Instance.RoomInfo != null)
				data = CCourseData.Instance.GetCourseData(Singleton<RealRoomManager>.Instance.RoomInfo.presetId);

			// 코스 중에 조건난에 설정된 코스가 아니면 리턴
			if(data == null || !mCourseList.ContainsKey(data.m_nCourseIndex)) return;
		}

		AddProgressCount(1);
	}
}
