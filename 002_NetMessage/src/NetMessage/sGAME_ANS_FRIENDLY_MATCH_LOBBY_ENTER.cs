/////////////////////////////////////////////////////////////////
// sGAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to entering the friendly match lobby, which consists of ack followed by
    /// err.
    /// </summary>
    public class sGAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        /***********************생성자***********************************/
        public sGAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                // ack is read before err. Each call advances the shared pos past the value it
                // reads.
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
            }
            catch (Exception error)
            {
                // Failures are not rethrown. The caught exception and its text are passed to
                // base.ErrorOccured with this protocol's id.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
