/////////////////////////////////////////////////////////////////
// sGAME_ANS_CLOVER_BOX_TIME_RESET
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to a clover box timer reset, which carries only ack followed by err.
    /// </summary>
    public class sGAME_ANS_CLOVER_BOX_TIME_RESET : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
  
        /***********************생성자***********************************/
        public sGAME_ANS_CLOVER_BOX_TIME_RESET(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // Reading restarts at index 0 on every call. The array must therefore begin with this
            // message's body, and the same object can be reused.
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
            }
            catch (Exception error)
            {
                // Exceptions from a short or malformed array are not thrown to the caller; they go
                // to base.ErrorOccured tagged with this message's protocol id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_CLOVER_BOX_TIME_RESET, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
