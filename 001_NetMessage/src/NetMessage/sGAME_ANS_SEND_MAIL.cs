/*
 * Decodes the answer to sending a mail, which carries only the common ack byte and ushort err
 * header and no payload. Any read exception is caught here and reported through ErrorOccured
 * rather than thrown to the caller.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_SEND_MAIL : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;

        public sGAME_ANS_SEND_MAIL(Interface.AsyncSocketErrorEventHandler handler)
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
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_SEND_MAIL, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
