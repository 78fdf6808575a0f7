/////////////////////////////////////////////////////////////////
// sGAME_ANS_GAME_HOLE_READY
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to a hole ready request, made of ack and err. The class also implements
    /// I_PARSE_STREAM.
    /// </summary>
    public class sGAME_ANS_GAME_HOLE_READY : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public UInt16 err;
        /***********************생성자***********************************/
        public sGAME_ANS_GAME_HOLE_READY(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // pos is local, so nothing carries over between calls and each parse reads from index
            // 0.
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
            }
            catch (Exception error)
            {
                // A read failure is reported through base.ErrorOccured with this protocol's id
                // instead of being thrown.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_GAME_HOLE_READY, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
