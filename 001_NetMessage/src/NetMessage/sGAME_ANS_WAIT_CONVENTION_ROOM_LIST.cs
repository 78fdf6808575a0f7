/*
 * Decodes the convention wait room list reply: a result byte, an error code, then exactly ten
 * WAIT_ROOM_INFO records read one after another. The constructor creates all ten records so that
 * parsing fills them in place. A failure is reported through ErrorOccured with code 22023.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_WAIT_CONVENTION_ROOM_LIST : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public WAIT_ROOM_INFO[] waitRoomList = new WAIT_ROOM_INFO[10];

        public sGAME_ANS_WAIT_CONVENTION_ROOM_LIST (AsyncSocketErrorEventHandler handler)
        {
            for (int i = 0; i < 10; i++)
            {
                this.waitRoomList[i] = new WAIT_ROOM_INFO();
            } 

            this.OnError += handler; 
        }
        
        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);
                
                // The count is fixed at ten and is not read from the stream, so every reply must
                // carry ten records in a row.
                for (int i = 0; i < 10; i++)
                {
                    this.waitRoomList[i].ParseByteStream(ref stream, ref idx);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22023, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
