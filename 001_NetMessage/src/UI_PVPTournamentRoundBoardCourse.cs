/*
 * Non-interactive course entry that draws a course's ranking icon at its top-left corner, sized to
 * that icon.
 */
using UnityEngine;

public class UI_PVPTournamentRoundBoardCourse : GuiControl
{
	private CCourseIndexEntity m_Course = null;

	private TexInfo m_CourseImg = null;

	public UI_PVPTournamentRoundBoardCourse(GuiControl parent, CCourseIndexEntity course)
	{
		m_Course = course;

		string imgPath = course.m_sCourseImage1;
		m_CourseImg = TaiManager.Instance.GetInfo(course.m_sCourseRankingIcon);

		// The control's width and height are taken from the icon's own dimensions.
		OriginalInfo orgInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, m_CourseImg.Width, m_CourseImg.Height);
		Init(parent, orgInfo);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(m_CourseImg, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

		base.Draw(mat);
	}
}
