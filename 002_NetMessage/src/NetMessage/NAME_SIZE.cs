namespace NetMessage
{
    /// <summary>
    /// Name lengths in characters, without the closing zero that the messages add.
    /// </summary>
    public static class NAME_SIZE
    {
        public const int GUILD_NAME = 12;
        public const int MAX_CHARNAME = LIMIT_SIZE.LOGIN_ID;
    }
}
