using System;
using NetMessage;

/// <summary>
/// The sponsorship (world star support) the server reports: the current period and the answers of
/// each period, the world star asked for, the sponsee chosen, the ranking, and when the state was
/// last brought up to date.
/// </summary>
public class SupportSystemManager : Singleton<SupportSystemManager>
{
    public sGAME_ANS_SPONSORSHIP_CURRENT_PERIOD Period = null;
    public sGAME_ANS_SPONSORSHIP_WAITINGPERIOD_INFO WaitingInfo = null;
    public sGAME_ANS_SPONSORSHIP_SELECTINGPERIOD_INFO SelectInfo = null;
    public sGAME_ANS_SPONSORSHIP_OBSERVATIONPERIOD_INFO ObserveInfo = null;
    public sGAME_ANS_SPONSORSHIP_RANKING_LIST RankInfo = null;

    // the world star whose support was asked for
    public WorldstarInfo RequestSelectWorldStar = null;

    public DateTime mLastUpdate = DateTime.MinValue;

    // the lobby bubble is shown once a session, and again when the period changes
    public bool m_bOnceOpenSupportBubble = false;
    public eSponsorshipPeriod m_eLastSponsorshipPeriod = eSponsorshipPeriod.ENUM_SponsorshipPeriod_None;

    public eSponsorshipPeriod CurState
    {
        get { return Period != null ? Period.currentPeriod : eSponsorshipPeriod.ENUM_SponsorshipPeriod_None; }
    }

    /// <summary>
    /// The sponsee the player supports, known in the observation period.
    /// </summary>
    public WorldstarInfo CurSelectSponsee
    {
        get
        {
            if (ObserveInfo == null || ObserveInfo.sponsee == null || ObserveInfo.sponsee.hubUid == 0)
                return null;
            return ObserveInfo.sponsee;
        }
    }
}
