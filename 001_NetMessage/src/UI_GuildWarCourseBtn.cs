/*
 * A course card uses the course's artwork for both button states. Tapping it records that course
 * as the round's choice on the rounding manager, unless the course is locked. Every card compares
 * its own index with the recorded one to decide whether to draw the selection frame.
 */
using UnityEngine;

/// <summary>
/// Old GUI: one course card of the guild war preparation; a tap chooses its course for the round.
/// </summary>
public class UI_GuildWarCourseBtn : Gui2ImgBtn
{
	private CCourseIndexEntity mCourse;

	/// <summary>
	/// The texture name pads the course index to three digits, so index 7 gives "img_course_007".
	/// </summary>
	public UI_GuildWarCourseBtn(GuiControl parent, float sizey, float pagesize, CCourseIndexEntity course)
		: base(parent, string.Format("img_course_{0:000}", course.m_nCourseIndex), string.Format("img_course_{0:000}", course.m_nCourseIndex), TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f)
	{
		mCourse = course;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		GuildWarRoundingActionMgr rounding = Singleton<GuildWarMgr>.Instance.m_GuildWarRoundingActionMgr;
		// When the course is locked the base click has already run, but the choice is left as it
		// was.
		if (rounding.mLockedCourse)
			return;
		// The entity and its index are kept together: start checks use the entity, and Draw
		// compares the index.
		rounding.mSelectCourseEntity = mCourse;
		rounding.mSelectedCourseIndex = mCourse.m_nCourseIndex;
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		if (Singleton<GuildWarMgr>.Instance.m_GuildWarRoundingActionMgr.mSelectedCourseIndex == mCourse.m_nCourseIndex)
		{
			TextureMgr.Instance.DrawInfo(TaiManager.Instance.GetInfo("ios_img_select_frame"), new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax, Singleton<LocalizedMgr>.Instance.GetLocalText(mCourse.m_sCourseName), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
	}
}
