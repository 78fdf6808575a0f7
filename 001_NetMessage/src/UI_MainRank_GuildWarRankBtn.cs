/// <summary>
/// The guild war tab of the ranking window: it asks for the guild war ranking from the top, and
/// the answer puts the guild war list in the window's right board.
/// </summary>
public class UI_MainRank_GuildWarRankBtn : UI_MainMenuTopBtn
{
	public UI_MainRank_GuildWarRankBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
		: base(parent, "tour_ranking_title_icon_support", "tour_ranking_title_icon_support_on", btnName, alignOpt, marginx, marginy, eType)
	{
	}

	public override void ClickAction()
	{
		if (base.Clicked || Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder.IsAni())
		{
			return;
		}
		UI_MainRankTopBtnSet btnSet = base.Parent as UI_MainRankTopBtnSet;
		if (btnSet != null)
		{
			btnSet.ChildClick(this);
		}
		Singleton<MainRankActionMgr>.Instance.mState = MainRankActionMgr.eState.MAIN_RANKING_GUILD_WAR;
		Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_RANKING(0);
	}
}
