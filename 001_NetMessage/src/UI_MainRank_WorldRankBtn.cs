/// <summary>
/// The world championship tab of the ranking screen: asks for the first page of the ranking.
/// </summary>
public class UI_MainRank_WorldRankBtn : UI_MainMenuTopBtn
{
	public UI_MainRank_WorldRankBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
		: base(parent, "tour_ranking_title_icon_world", "tour_ranking_title_icon_world_on", btnName, alignOpt, marginx, marginy, eType)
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
		Singleton<MainRankActionMgr>.Instance.mState = MainRankActionMgr.eState.MAIN_RANKING_WR;
		Singleton<WorldRankLadderActionManager>.Instance.m_bMore = false;
		Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_RANK_INFO(1);
	}
}
