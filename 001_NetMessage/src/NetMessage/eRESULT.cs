namespace NetMessage
{
    /// <summary>
    /// Result codes carried in an answer's err field.
    /// </summary>
    public enum eRESULT
    {
        eRESULT_SUCC_UGP_GAME_RECONNECT = 0,
    }
}
