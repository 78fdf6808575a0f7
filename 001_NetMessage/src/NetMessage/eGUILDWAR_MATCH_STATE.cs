namespace NetMessage
{
    /// <summary>
    /// The fight state of a guild war member, as the server sends it.
    /// </summary>
    public enum eGUILDWAR_MATCH_STATE
    {
        MATCH_BEFORE = 0,
        MATCH_ING = 1,
        MATCH_COMPLETE = 2,
    }
}
