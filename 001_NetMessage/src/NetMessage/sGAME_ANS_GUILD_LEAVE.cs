/*
 * Reads the answer to leaving a guild, which is an ack byte followed by an err ushort taken in
 * order from the stream. A read failure is not thrown; it is wrapped with code 22402 and handed to
 * ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The player left the guild (or took the join request back).
    /// </summary>
    public class sGAME_ANS_GUILD_LEAVE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_GUILD_LEAVE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // pos starts at 0, so the stream passed in must begin with this message's ack byte.
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22402, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
