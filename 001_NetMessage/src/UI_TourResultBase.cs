/// <summary>
/// The tour season result: the player's grade, rank and tour points of the season just ended.
/// </summary>
public class UI_TourResultBase : UI_MessageBoxOK
{
    public UI_TourResultBase(GuiControl parent)
        : base(MakeText(), ConstEHeader.EHTYPE.ExceptionHandle)
    {
        Singleton<TourManager>.Instance.SetLastTourResultTime();
        Singleton<TourManager>.Instance.SaveLocalData();
    }

    private static string MakeText()
    {
        NetMessage.sGAME_ANS_TOUR_RESULT kResult = Singleton<TourManager>.Instance.m_kTourResult;
        if (kResult == null)
            return string.Empty;
        return string.Format("{0}\n{1}  TP {2}", gs.gsString.UserGrade((NetMessage.eCHAR_GRADE)kResult.tourGrade),
            string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), kResult.tourRank), kResult.tourPoint);
    }
}
