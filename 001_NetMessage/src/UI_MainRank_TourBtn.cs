/// <summary>
/// The tour tab of the ranking screen: the tour ranking.
/// </summary>
public class UI_MainRank_TourBtn : UI_MainMenuTopBtn
{
	public UI_MainRank_TourBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
		: base(parent, "tour_ranking_title_icon_tour", "tour_ranking_title_icon_tour_on", btnName, alignOpt, marginx, marginy, eType)
	{
	}

	public override void ClickAction()
	{
		// a tab already shown, or a board still sliding, takes no click
		if (base.Clicked || Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder.IsAni())
		{
			return;
		}
		UI_MainRankTopBtnSet btnSet = base.Parent as UI_MainRankTopBtnSet;
		if (btnSet != null)
		{
			btnSet.ChildClick(this);
		}
		Singleton<MainRankActionMgr>.Instance.mState = MainRankActionMgr.eState.MAIN_RANKING_TOUR;
		Singleton<TourRankingMgr>.Instance.m_tapState = TourRankingMgr.eState.RANKING_NORMAL;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.TOUR_RANKING, "aaavv");
	}
}
