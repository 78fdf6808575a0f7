/*
 * Builds and sends the PvP choice request, whose payload is the pvpChoice byte. The ref overload
 * encodes that byte at offset 0 and returns the length. The CClient overload calls it on a fresh
 * 10240-byte buffer and sends that length with code 21032. A failure in either step, including
 * Send returning false, is reported through ErrorOccured with that code.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_GAME_PVP_CHOICE : AsyncSocketClass, I_MAKE_STREAM
    {
        public byte pvpChoice;
        
        public sGAME_REQ_GAME_PVP_CHOICE (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }
        
        public int MakeByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref idx, this.pvpChoice);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21032, ex.ToString(), ex);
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

                // The length passed to Send is the value MakeByteStream returned, not the size of
                // the buffer.
                if (!client.Send(20000, streamLength, 21032, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21032, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
