/////////////////////////////////////////////////////////////////
// sGAME_ANS_GUILD_SCOUT_DENY
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to denying a guild scout: ack, err, and then guildUniqueId as an int.
    /// </summary>
    public class sGAME_ANS_GUILD_SCOUT_DENY : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public UInt16 err;
        public int guildUniqueId;
        /***********************생성자***********************************/
        public sGAME_ANS_GUILD_SCOUT_DENY(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                // guildUniqueId is the last value and continues from the pos that err left behind.
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildUniqueId);
            }
            catch (Exception error)
            {
                // Failures are turned into an error event with this protocol's id, so the caller
                // never sees the exception.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_GUILD_SCOUT_DENY, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
