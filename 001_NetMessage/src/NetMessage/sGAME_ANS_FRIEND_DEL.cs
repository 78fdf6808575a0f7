/*
 * Decodes the answer to a friend deletion: ack and err, then a friendType int and the friend's uId
 * long, in that order. The last two fields have the same types and order as the ones
 * sGAME_REQ_FRIEND_DEL writes. A read exception is caught and passed to ErrorOccured with this
 * packet's id.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_FRIEND_DEL : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;

        public int friendType = 0;
        public long uId = 0;

        public sGAME_ANS_FRIEND_DEL(Interface.AsyncSocketErrorEventHandler handler)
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

                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref friendType);
                CONVERT_DATA.StreamToLong(ref stream, ref start_index, ref uId);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_FRIEND_DEL, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
