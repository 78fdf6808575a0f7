namespace NetMessage
{
    /// <summary>
    /// Login id length in characters, without the closing zero (the 002 messages send 23).
    /// </summary>
    public static class LIMIT_SIZE
    {
        public const int LOGIN_ID = 22;
    }
}
