/// <summary>
/// The PvP tab of the ranking screen: asks for the PvP ranking, shown when it arrives.
/// </summary>
public class UI_MainRank_PVPBtn : UI_MainMenuTopBtn
{
	public UI_MainRank_PVPBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
		: base(parent, "tour_ranking_title_icon_pvp", "tour_ranking_title_icon_pvp_on", btnName, alignOpt, marginx, marginy, eType)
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
		Singleton<MainRankActionMgr>.Instance.mState = MainRankActionMgr.eState.MAIN_RANKING_PVP;
		Singleton<CNetwork>.Instance.GAME_REQ_PVP_RANKING();
	}
}
