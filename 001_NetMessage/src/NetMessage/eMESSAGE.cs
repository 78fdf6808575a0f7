namespace NetMessage
{
    /// <summary>
    /// Message ids as the game types' network events name them.
    /// </summary>
    public enum eMESSAGE
    {
        eMESSAGE_GAME_ANS_RECONNECT = (int)eSERVER_GAME_ANS.GAME_ANS_RECONNECT,
    }
}
