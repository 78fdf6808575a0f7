/// <summary>
/// The tour's board of the ranking screen: the ranking of the selected round, the trial or the
/// month, as the tour ranking state says.
/// </summary>
public class UI_TourRoundRankingBoard : UI_RightBorderWorldLadder
{
    public UI_TourRoundRankingBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        Singleton<TourRankingMgr>.Instance.RankState = TourRankingMgr.eRankState.RANKING_ROUND;
    }
}
