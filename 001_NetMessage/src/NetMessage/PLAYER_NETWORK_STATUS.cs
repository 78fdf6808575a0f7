namespace NetMessage
{
    /// <summary>
    /// A room player's connection quality: the round trip in milliseconds.
    /// </summary>
    public class PLAYER_NETWORK_STATUS
    {
        public long hubUniqueId;
        public int networkStatusMs;

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref networkStatusMs);
        }
    }
}
