/*
 * Decodes the room start notification, whose only field is gameKey, read as a signed int from
 * offset 0. A failed read is reported through ErrorOccured with code 23018 instead of being
 * thrown.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_NOT_ROOM_START : AsyncSocketClass, I_PARSE_STREAM
    {
        public int gameKey;

        public sGAME_NOT_ROOM_START (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }

        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToInt(ref stream, ref idx, ref this.gameKey);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(23018, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
