namespace gs
{
    /// <summary>
    /// GAMBLE_MODE_MAX marks the end of the list and is the number of modes, so new modes go before
    /// it.
    /// </summary>
    public enum GAMBLE_MODE
    {
        GAMBLE_MODE_SKINS,              // 스킨스갬블
        GAMBLE_MODE_MAX,
    }

    public enum GAMBLE_POSSIBLE
    {
        /// <summary>
        /// Values with the _MAX suffix count the entries rather than naming a state.
        /// </summary>
        GAMBLE_POSSIBLE_ABLE,            // 도전 가능한 상태
        GAMBLE_POSSIBLE_NONE,            // 도전 불가
        GAMBLE_POSSIBLE_MAX,
    }
}
