/*
 * Decodes a friend's achievement state: ack, err, the friend's uId, and then a fixed block of
 * ACHIEVEMENT_STATE_INFO_SIZE signed bytes. The sbyte buffer is allocated once in the constructor
 * and passed by ref to be filled on each parse. A read exception goes to ErrorOccured with this
 * packet's id.
 */
using System;

namespace NetMessage
{
    public class sGAME_ANS_FRIEND_ACHIEVE_COMPLETE_INFO : Interface.AsyncSocketClass
    {
        public byte ack = 0;
        public ushort err = 0;

        public long uId;
        public sbyte[] achieveCompletedList;

        public sGAME_ANS_FRIEND_ACHIEVE_COMPLETE_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            achieveCompletedList = new sbyte[GLOBAL_CONST.ACHIEVEMENT_STATE_INFO_SIZE];
            
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);

                CONVERT_DATA.StreamToLong(ref stream, ref start_index, ref uId);
                // The block length comes from the constant, not from the packet, so sender and
                // receiver must agree on ACHIEVEMENT_STATE_INFO_SIZE.
                CONVERT_DATA.StreamToMultiSByte(ref stream, ref start_index, ref achieveCompletedList, GLOBAL_CONST.ACHIEVEMENT_STATE_INFO_SIZE);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_ANS_FRIEND_ACHIEVE_COMPLETE_INFO, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }

}
