/////////////////////////////////////////////////////////////////
// sGAME_ANS_GUILD_SCOUT
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Decodes the reply to a guild scout request: ack, err, and then targetuid as an Int64.
    /// </summary>
    public class sGAME_ANS_GUILD_SCOUT : AsyncSocketClass, I_PARSE_STREAM
    {
        public byte ack;
        public UInt16 err;
        public Int64 targetuid;
        /***********************생성자***********************************/
        public sGAME_ANS_GUILD_SCOUT(AsyncSocketErrorEventHandler handler)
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
                // targetuid follows err in the stream. It is read with the long reader to match
                // its Int64 type.
                CONVERT_DATA.StreamToLong(ref stream, ref pos, ref targetuid);
            }
            catch (Exception error)
            {
                // If the array ends before targetuid, the exception comes here. ack and err keep
                // what was already read.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_ANS_GUILD_SCOUT, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }

    }
}
