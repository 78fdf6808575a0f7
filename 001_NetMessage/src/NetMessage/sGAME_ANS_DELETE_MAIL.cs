/*
 * Reads the server's answer to a mail deletion. It decodes an ack byte, a ushort err and a
 * mailCount byte, in that order, from the start of the received stream. Any exception while
 * reading is caught and reported through ErrorOccured with this packet's id instead of reaching
 * the caller.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_DELETE_MAIL : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public byte mailCount = 0;

        public sGAME_ANS_DELETE_MAIL(Interface.AsyncSocketErrorEventHandler handler)
        {
            
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref mailCount);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_DELETE_MAIL, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
