/*
 * Decodes the answer to a friend-add request. It reads ack and err, then one
 * FRIEND_ADDITIONAL_INFO record parsed in place from the same start_index. The record object is
 * created once in the constructor and reused by each ParseByteStream call.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_FRIEND_ADD : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;

        public FRIEND_ADDITIONAL_INFO friendInfo;

        public sGAME_ANS_FRIEND_ADD(Interface.AsyncSocketErrorEventHandler handler)
        {
            friendInfo = new FRIEND_ADDITIONAL_INFO();
            
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);

                // This relies on start_index already being past ack and err. Reordering the header
                // reads would shift every field of the record.
                friendInfo.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_FRIEND_ADD, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
