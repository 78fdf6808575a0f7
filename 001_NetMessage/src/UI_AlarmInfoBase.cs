/*
 * Shows a course announcement with the localized course name and a score. Init lets the base set
 * up with the caller's actions and then replaces m_ActToGo with OnSelebrate, so the go button
 * sends a celebration request for this announcement.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_AlarmInfoBase : UI_AlarmBase_UGUI {

	public UIText			m_txtInfo;	


	public override void Init(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, UnityEngine.Events.UnityAction goAction,	UnityEngine.Events.UnityAction cancelAction, int idx = 1)
	{
		base.Init(announceinfo, myinfo, goAction, cancelAction, idx);
				
		m_ActToGo = OnSelebrate;
	}

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);

		CCourseDataEntity courseName = CCourseData.Instance.GetCourseDataByCourseIndex(mAnnounceInfo.index1);
	
		int nScore = mAnnounceInfo.index2;
		string courseTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(courseName.m_sCourseName);
		AlarmData data = Singleton<ServerAlarmMgr>.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);
		string table = string.Empty;
		// Without alarm data for the type, the format text is looked up with an empty key instead
		// of m_strMainText. {0} is the course title and {1} the score from index2.
		if (data != null)
		{
			table = m_strMainText;
		}
		string str = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(table), courseTitle, nScore);

		m_txtInfo.text = str;
	}
	
	public void OnSelebrate()
	{
		// The type is narrowed to a byte before it is sent with announceKey, so a type of 300
		// would go out as 44.
		Singleton<CNetwork>.Instance.GAME_REQ_CELEB_SERV_ALARM((byte)mAnnounceInfo.type, mAnnounceInfo.announceKey);
	}

}
