/*
 * Builds and sends the channel move request, whose payload is the single channelNo byte.
 * MakeByteStream(ref) writes the payload and returns how far idx advanced. MakeByteStream(CClient)
 * puts that payload in a 10240-byte buffer and hands it to client.Send with code 21009. An
 * encoding failure and a false return from Send are both reported through ErrorOccured with that
 * same code.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_CHANNEL_MOVE : AsyncSocketClass, I_MAKE_STREAM
    {
        public byte channelNo;
        
        public sGAME_REQ_CHANNEL_MOVE (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }
        
        public int MakeByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref idx, channelNo);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21009, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
            
            // idx is returned even after a caught failure, so the length the caller sends covers
            // only what was written before the error.
            return idx;
        } 
   
        public void MakeByteStream(CClient client)
        {
            byte[] stream      = new byte[10240];
            int streamLength = 0;

            Array.Clear(stream, 0, 10240);

            try
            {
                streamLength = this.MakeByteStream(ref stream);

                if (!client.Send(20000, streamLength, 21009, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21009, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
