/*
 * Decodes the answer to taking a mail attachment. It reads four fixed fields in order, ack, err,
 * mailCount and attachType, with no variable-length part.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_RECV_MAILITEM : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public byte mailCount = 0;
        public byte attachType = 0;

        public sGAME_ANS_RECV_MAILITEM(Interface.AsyncSocketErrorEventHandler handler)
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
                // Nothing is reset before parsing. If any read throws, the fields read before it
                // keep their new values and the rest keep their old ones.
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref mailCount);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref attachType);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_RECV_MAILITEM, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
