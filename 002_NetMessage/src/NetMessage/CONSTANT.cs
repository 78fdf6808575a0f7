namespace NetMessage
{
    /// <summary>
    /// Socket constants as the item lock, shot timeover and PvP tournament messages name them.
    /// </summary>
    public static class CONSTANT
    {
        public const int ASYNC_SOCKET_BUFFER_SIZE = SIZE_DEFINE.MAX_PACKET_SIZE;
    }
}
