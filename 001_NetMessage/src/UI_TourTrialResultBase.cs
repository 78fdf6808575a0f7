/// <summary>
/// The trial week's result: the player's trial rank and what it does to the grade.
/// </summary>
public class UI_TourTrialResultBase : UI_MessageBoxOK
{
    public UI_TourTrialResultBase(GuiControl parent)
        : base(MakeText(), ConstEHeader.EHTYPE.ExceptionHandle)
    {
    }

    private static string MakeText()
    {
        NetMessage.sGAME_ANS_TOUR_TOURNEY_RESULT kResult = Singleton<TourManager>.Instance.m_kTrialResult;
        if (kResult == null)
            return string.Empty;

        TourManager kTour = Singleton<TourManager>.Instance;
        gs.TOUR_GRADE_RESULT eGrade = kTour.GetMyGradeState(kTour.m_eCurGrade, kResult.tourneyRank);
        return string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), kResult.tourneyRank) + "\n" + UI_SelectTourRoundBoard.GetGradeResultText(eGrade);
    }
}
