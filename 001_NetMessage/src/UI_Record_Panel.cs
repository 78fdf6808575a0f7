using UnityEngine;

/// <summary>
/// Old GUI panel of the player's records, of the my info tab chosen: the personal records, one row
/// each with its value and, beside it, the average players of the same grade reach (the record data
/// of the player's grade); or the course records, one row each with the best of the player's courses.
/// </summary>
public class UI_Record_Panel : GuiControl
{
	public UI_Record_Panel(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
	{
		OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, sizey);
		Init(parent, info);
	}

	public override void Draw(Material mat)
	{
		if (Singleton<MyInfoActionMgr>.Instance.mSelectMenu == MyInfoActionMgr.MYINFO_MENU.eMYINFO_MENU_COURSE_RECORD)
		{
			DrawCourseRecords();
			base.Draw(mat);
			return;
		}

		float scale = TextureMgr.Instance.SCALE;
		RecordDataManager mgr = Singleton<RecordDataManager>.Instance;
		PersonalRecordScriptData script = mgr.GetPersonalScriptData((NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);

		float rowHeight = mRect.height / (int)RecordDataStruct.ePersonalRecord.ePersonalRecord_MAX;
		for (int i = 0; i < (int)RecordDataStruct.ePersonalRecord.ePersonalRecord_MAX; ++i)
		{
			RecordDataStruct.ePersonalRecord eType = (RecordDataStruct.ePersonalRecord)i;
			float y = mRect.y + rowHeight * (i + 0.5f);
			float value = mgr.GetMyPersonalData(eType);

			TextureMgr.Instance.DrawFont("font20", mRect.x + 20f * scale, y, Singleton<LocalizedMgr>.Instance.GetLocalText("RECORD_PERSONAL_" + eType.ToString().ToUpper()), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.65f, y, float.IsNaN(value) ? "-" : value.ToString("0.##"), gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f);

			RecordScriptData avg;
			if (script != null && script.mPersonalData.TryGetValue(eType, out avg))
				TextureMgr.Instance.DrawFont("font20", mRect.xMax - 20f * scale, y, avg.Avg.ToString("0.##"), Color.gray, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f);
		}

		base.Draw(mat);
	}

	// the course records: the best of the player's courses, "-" where no course holds one
	private void DrawCourseRecords()
	{
		float scale = TextureMgr.Instance.SCALE;
		float rowHeight = mRect.height / (int)RecordDataStruct.eCourseRecord.eCourseRecord_MAX;
		for (int i = 0; i < (int)RecordDataStruct.eCourseRecord.eCourseRecord_MAX; ++i)
		{
			RecordDataStruct.eCourseRecord eType = (RecordDataStruct.eCourseRecord)i;
			float y = mRect.y + rowHeight * (i + 0.5f);
			float value = Singleton<RecordDataManager>.Instance.GetMyBestCourseData(eType);

			TextureMgr.Instance.DrawFont("font20", mRect.x + 20f * scale, y, Singleton<LocalizedMgr>.Instance.GetLocalText("RECORD_COURSE_" + eType.ToString().ToUpper()), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
			TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width * 0.65f, y, float.IsNaN(value) ? "-" : value.ToString("0.##"), gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID, 0, 0.9f);
		}
	}
}
