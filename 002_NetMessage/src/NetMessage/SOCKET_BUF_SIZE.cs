namespace NetMessage
{
    /// <summary>
    /// Stream buffer size as the event, mission, PvP and guild war messages name it.
    /// </summary>
    public static class SOCKET_BUF_SIZE
    {
        public const int DEFAULT_STREAM_BUFF = SIZE_DEFINE.MAX_PACKET_SIZE;
    }
}
