/// <summary>
/// Tells the player whom they passed in the round ranking.
/// </summary>
public class UI_TourRankingUpBG : UI_MessageBoxOK
{
    public UI_TourRankingUpBG(GuiControl parent, TourRoundPlayer kMyPlayer, TourRoundPlayer kPassed)
        : base(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), kMyPlayer.m_iRank) + "  >  " + kPassed.m_strNick, ConstEHeader.EHTYPE.ExceptionHandle)
    {
    }
}
