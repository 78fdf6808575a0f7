/// <summary>
/// Old GUI alarm of a hole-in-one or albatross: the course (index1) and the score (index2); the go button celebrates it.
/// </summary>
public class UI_AlarmHoleInOneAlba : UI_AlarmBase
{
	private string mText = string.Empty;

	public UI_AlarmHoleInOneAlba(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
		: base(parent, announceinfo, myinfo, false)
	{
	}

	protected override void SetData()
	{
		CCourseDataEntity course = CCourseData.Instance.GetCourseDataByCourseIndex(mAnnounceInfo.index1);
		string courseTitle = course != null ? LocalizedMgr.Instance.GetLocalText(course.m_sCourseName) : string.Empty;
		mText = string.Format(AlarmText(1), courseTitle, mAnnounceInfo.index2);
	}

	protected override void OKClicked()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_CELEB_SERV_ALARM((byte)mAnnounceInfo.type, mAnnounceInfo.announceKey);
	}

	// the category's first or second text
	private string AlarmText(int idx)
	{
		AlarmData data = ServerAlarmMgr.Instance.GetData((NetMessage.eSUCCESS_CATEGORY)mAnnounceInfo.type);
		if (data == null)
			return string.Empty;
		return LocalizedMgr.Instance.GetLocalText(idx == 1 ? data.text1 : data.text2);
	}


	public override void Draw(UnityEngine.Material mat)
	{
		base.Draw(mat);
		float sc = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawFont("font20", mRect.x + 220.0f * sc, mRect.y + 40.0f * sc, mText, UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f);
	}
}
