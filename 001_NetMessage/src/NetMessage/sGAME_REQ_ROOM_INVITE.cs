/*
 * Sends the room invite request carrying the 32-character loginId. There is no separate encoding
 * overload: CharToStream writes into the buffer and advances streamLength, and that value becomes
 * the length passed to client.Send with code 21025.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_ROOM_INVITE : AsyncSocketClass
    {
        public char[] loginId = new char[32];
        
        public sGAME_REQ_ROOM_INVITE (AsyncSocketErrorEventHandler handler) 
        { 
            // loginId starts cleared, so any characters the caller does not set are sent as zero
            // characters.
            Array.Clear(this.loginId, 0, 32);     
            this.OnError += handler; 
        } 

        public void MakeByteStream(CClient client)
        {
            byte[] stream      = new byte[10240];
            int streamLength = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                CONVERT_DATA.CharToStream(ref stream, ref streamLength, this.loginId, 32);

                if (!client.Send(20000, streamLength, 21025, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21025, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
