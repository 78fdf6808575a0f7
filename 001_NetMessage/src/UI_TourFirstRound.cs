/// <summary>
/// Offers the first-play reward of a tour round: the round-th of the trial's first-play rewards;
/// OK takes it.
/// </summary>
public class UI_TourFirstRound : UI_MessageBoxOK
{
    private int m_iRound;

    /// <summary>
    /// The text comes from the reward at iRound - 1, so round 1 shows the reward at index 0.
    /// </summary>
    public UI_TourFirstRound(GuiControl parent, int iRewardIndex, int iRound)
        : base(MakeText(iRound - 1), ConstEHeader.EHTYPE.ExceptionHandle)
    {
        m_iRound = iRound;
    }

    private static string MakeText(int iRewardIndex)
    {
        TourTrial kTrial = Singleton<TourManager>.Instance.CurTourTrial;
        // A missing trial, or an index outside the reward array (round 0 gives -1), yields an
        // empty message.
        if (kTrial == null || iRewardIndex < 0 || iRewardIndex >= kTrial.m_ArrayTourTrialReward.Length)
            return string.Empty;

        TourTrial.RoundReward kReward = kTrial.m_ArrayTourTrialReward[iRewardIndex];
        // For a count of 3, this gives the localized reward-type text followed by x3.
        return string.Format("{0} x{1}", Singleton<LocalizedMgr>.Instance.GetLocalText(kReward.m_nRoundFirstPlayRewardType.ToString()), kReward.m_nRoundFirstPlayRewardCount);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // Only the OK button requests the reward, sending the 1-based round; the base then closes
        // as usual.
        if (sender == leftButton)
            Singleton<CNetwork>.Instance.GAME_REQ_TOUR_FIRST_REWARD(m_iRound);
        base.RunEvent(sender, args);
    }
}
