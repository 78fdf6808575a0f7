/*
 * Reads the answer to a guild master change, which carries only the ack byte and the err ushort.
 * If either read throws, the exception is wrapped with code 22412 and passed to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// The guild has a new master.
    /// </summary>
    public class sGAME_ANS_GUILD_MASTER_CHANGE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public sGAME_ANS_GUILD_MASTER_CHANGE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // Each reader takes pos by ref and continues from it, so fields must be read in the
            // order the server wrote them.
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(22412, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
