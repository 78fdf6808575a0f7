/*
 * Decodes a duplicate notification whose whole payload is a single unsigned integer, stored in ip
 * and read from offset 0. A failed read is reported through ErrorOccured with code 23061 instead
 * of being thrown.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_DUPLICATE : AsyncSocketClass, I_PARSE_STREAM
    {
        public uint ip;

        public sGAME_NOT_DUPLICATE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;
            try
            {
                CONVERT_DATA.StreamToUInt(ref stream, ref idx, ref ip);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(23061, ex.ToString(), ex);

                ErrorOccured(ex2);
            }
        }
    }
}
