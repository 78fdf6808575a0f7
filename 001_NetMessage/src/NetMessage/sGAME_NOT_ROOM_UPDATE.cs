/*
 * Decodes a room update notification made of a single JOIN_INFO, parsed in place into the object
 * created with the message. A read failure is reported through ErrorOccured with code 23120.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_UPDATE : AsyncSocketClass, I_PARSE_STREAM 
    {
        public JOIN_INFO joinInfo = new JOIN_INFO();

        public sGAME_NOT_ROOM_UPDATE(AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;
            try
            {
                joinInfo.ParseByteStream(ref stream, ref idx);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(23120, ex.ToString(), ex);

                ErrorOccured(ex2);
            }
        }
    }
}
