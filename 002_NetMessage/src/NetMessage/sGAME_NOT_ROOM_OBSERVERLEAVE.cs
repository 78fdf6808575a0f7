/*
 * Parses an observer-leave notice that holds a single uniqueId, read from offset 0.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_OBSERVERLEAVE : AsyncSocketClass, I_PARSE_STREAM
    {
        /// <summary>
        /// This has the same ushort type as OBSERVERJOIN_INFO.uniqueId, so the two values compare
        /// directly.
        /// </summary>
        public ushort uniqueId;

        public sGAME_NOT_ROOM_OBSERVERLEAVE(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref this.uniqueId);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23073, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
