/////////////////////////////////////////////////////////////////
// sGAME_ANS_FRIENDLY_MATCH_LOBBY_LEAVE
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to leaving the friendly match lobby: ack followed by err, read from the
    /// start of the array.
    /// </summary>
    public class sGAME_ANS_FRIENDLY_MATCH_LOBBY_LEAVE : AsyncSocketClass
    {
        public byte ack;
        public UInt16 err;
        public sGAME_ANS_FRIENDLY_MATCH_LOBBY_LEAVE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            // Because reading starts at 0, the array passed in must hold this message's body with
            // nothing in front of it.
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
            }
            catch (Exception error)
            {
                // A read failure is reported through base.ErrorOccured instead of propagating to
                // the caller.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_FRIENDLY_MATCH_LOBBY_LEAVE, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
