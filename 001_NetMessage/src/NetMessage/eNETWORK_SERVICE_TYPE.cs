namespace NetMessage
{
    /// <summary>
    /// Network services by their server type.
    /// </summary>
    public enum eNETWORK_SERVICE_TYPE
    {
        NST_UGP_GAME = (int)eSERVER_TYPE.SERVER_GAME,
    }
}
