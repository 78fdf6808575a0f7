namespace NetMessage
{
    /// <summary>
    /// Level of a room the client creates; the normal level is the 1 the other room requests send.
    /// </summary>
    public enum eGAME_LEVEL_TYPE
    {
        LEVEL_TYPE_NORMAL = 1,
    }
}
