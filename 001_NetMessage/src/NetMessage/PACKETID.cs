namespace NetMessage
{
    /// <summary>
    /// Message ids as the scenes' network events compare them.
    /// </summary>
    public static class PACKETID
    {
        public const int ID_GAME_ANS_RECONNECT = (int)eSERVER_GAME_ANS.GAME_ANS_RECONNECT;
    }
}
