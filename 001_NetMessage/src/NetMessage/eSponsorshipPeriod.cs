namespace NetMessage
{
    /// <summary>
    /// The period of the sponsorship cycle; the ENUM_ names are the same periods as the UI calls them.
    /// </summary>
    public enum eSponsorshipPeriod
    {
        ENUM_SponsorshipPeriod_None = 0,
        WAITING = 1,
        SELECTING = 2,
        OBSERVATIONING = 3,
        ENUM_SponsorshipPeriod_FIRST = WAITING,
        ENUM_SponsorshipPeriod_SELECT = SELECTING,
        ENUM_SponsorshipPeriod_SECOND = OBSERVATIONING,
    }
}
