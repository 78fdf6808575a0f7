namespace NetMessage
{
    /// <summary>
    /// Error codes of the world tour, world rank and world career answers.
    /// </summary>
    public enum ANS_ERR
    {
        Ok = 0,
        NOT_ENDED,
        NOT_EXIST_RESULT,
        WORLDRANK_SEASON_NOT_OPENED,
        WORLD_CAREER_FAME_POINT_MAX_ERR,
        WORLD_CAREER_MAX_TRY_COUNT_ERR,
    }
}
