/*
 * Builds and sends the lounge entry request, whose payload is the loungeNo byte.
 * MakeByteStream(ref) writes that byte at offset 0 and returns the new offset.
 * MakeByteStream(CClient) uses that offset as the length when sending a fresh 10240-byte buffer
 * with code 21012. An error in either overload is reported through ErrorOccured with the same
 * code.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_LOUNGE_ENTER : AsyncSocketClass, I_MAKE_STREAM
    {
        public byte loungeNo;
        
        public sGAME_REQ_LOUNGE_ENTER (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }
        
        public int MakeByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref idx, loungeNo);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21012, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
            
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

                // Turning a false Send result into an exception sends it into the same catch
                // block, so a send failure is reported the same way as an encoding failure.
                if (!client.Send(20000, streamLength, 21012, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21012, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
