/// <summary>
/// Old GUI: the courses the player can choose for the guild war preparation round, one card per
/// course; the first, or the one chosen before, starts selected.
/// </summary>
public class UI_GuildWarScrollXBase : UI_ChallengeScrollXBase
{
	public UI_GuildWarScrollXBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pagesize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pagesize)
	{
		mPageChildCount = 3;

		GuildWarRoundingActionMgr rounding = Singleton<GuildWarMgr>.Instance.m_GuildWarRoundingActionMgr;
		rounding.mGuildWarScrollX = this;

		UI_GuildWarCourseBtn selected = null;
		int page = 0;
		CCourseIndexEntity course = CCourseData.Instance.GetFirstCourseIndexData();
		while (course != null)
		{
			UI_GuildWarCourseBtn courseBtn = new UI_GuildWarCourseBtn(this, sizey, pagesize, course);
			if (selected == null || course.m_nCourseIndex == rounding.mSelectedCourseIndex)
			{
				selected = courseBtn;
				page = mChildren.Count - 1;
			}
			course = CCourseData.Instance.GetNextCourseIndexData();
		}

		if (selected != null)
		{
			selected.ClickAction();
			rounding.mScrollPage = CUtilPlugin.Instance.GetMinMaxRestriction(page, 0, System.Math.Max(0, mChildren.Count - mPageChildCount));
			SetPage(rounding.mScrollPage);
		}
	}
}
