/// <summary>
/// Old GUI alarm of a hole-in-one or albatross: the course (index1) and the score (index2); the go button celebrates it.
/// </summary>
public class UI_AlarmHoleInOneAlba : UI_AlarmBase
{
	public UI_AlarmHoleInOneAlba(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
		: base(parent, announceinfo, myinfo, false)
	{
	}

	protected override void SetData()
	{
		CCourseDataEntity course = CCourseData.Instance.GetCourseDataByCourseIndex(mAnnounceInfo.index1);
		string courseTitle = course != null ? LocalizedMgr.Instance.GetLocalText(course.m_sCourseName) : string.Empty;
		mAlarmText = string.Format(AlarmText(1), courseTitle, mAnnounceInfo.index2);
	}

	protected override void OKClicked()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_CELEB_SERV_ALARM(mAnnounceInfo.type, mAnnounceInfo.announceKey);
	}
}
