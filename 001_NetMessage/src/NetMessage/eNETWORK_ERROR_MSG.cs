namespace NetMessage
{
    /// <summary>
    /// Network error codes; a name is also the localisation key of its message.
    /// </summary>
    public enum eNETWORK_ERROR_MSG
    {
        NONE = 0,
        ERR_NONE = NONE,
        eNETWORK_ERROR_LESS_TOUR_SEASON_SCORE,
    }
}
