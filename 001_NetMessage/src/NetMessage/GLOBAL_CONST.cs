namespace NetMessage
{
    /// <summary>
    /// Sizes and the sender (server type) the mail and friend messages use.
    /// </summary>
    public static class GLOBAL_CONST
    {
        public const int SENDER_ID = (int)eSERVER_TYPE.SERVER_GAME;
        public const int STREAM_LENGTH = SIZE_DEFINE.MAX_PACKET_SIZE;
        public const int MAX_AGENTLOGINID_LENGTH = SIZE_DEFINE.MAX_ID_SIZE;
        public const int ACHIEVEMENT_STATE_INFO_SIZE = SIZE_DEFINE.MAX_ACHIEVE_COMPLETE_BINARY_SIZE;
        public const int MAX_MAIL_COUNT = SIZE_DEFINE.MAX_MAIL_COUNT;
        public const int MAX_MAIL_CONTENT_LENGTH = SIZE_DEFINE.MAX_CONTENT_SIZE;
    }
}
