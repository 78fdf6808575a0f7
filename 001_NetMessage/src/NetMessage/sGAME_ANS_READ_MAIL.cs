/*
 * Decodes a single opened mail. After ack and err, the CACHEMAILINFO record created in the
 * constructor parses the rest of the stream from the shared offset, and it is reused for every
 * packet. A parse failure is reported through ErrorOccured with this packet's id, and mailInfo may
 * then hold a mix of old and new values.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_READ_MAIL : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;
        public CACHEMAILINFO mailInfo;

        public sGAME_ANS_READ_MAIL(Interface.AsyncSocketErrorEventHandler handler)
        {
            mailInfo = new CACHEMAILINFO();
            
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {

                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);

                mailInfo.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_READ_MAIL, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
