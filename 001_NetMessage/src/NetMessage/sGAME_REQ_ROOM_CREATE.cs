/*
 * Builds and sends the room creation request: Tournament_index as a ushort followed by Round_index
 * as a byte, in that order. MakeByteStream(ref) writes both fields and returns the final offset as
 * the length. The CClient overload puts that payload in a 10240-byte buffer and sends it with code
 * 21022. Errors from encoding or sending are reported through ErrorOccured with the same code.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_ROOM_CREATE : AsyncSocketClass, I_MAKE_STREAM
    {
        public ushort Tournament_index;
    	public byte   Round_index;
        
        public sGAME_REQ_ROOM_CREATE (AsyncSocketErrorEventHandler handler)  { this.OnError += handler; }
        
        public int MakeByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.UShortToStream(ref stream, ref idx, this.Tournament_index);
                // Round_index is written after the ushort, so its position depends on how far
                // UShortToStream advanced idx.
                CONVERT_DATA.ByteToStream(ref stream, ref idx, this.Round_index);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21022, ex.ToString(), ex);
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

                if (!client.Send(20000, streamLength, 21022, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(21022, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
