/////////////////////////////////////////////////////////////////
// sGAME_REQ_GUILD_SCOUT_DENY
/////////////////////////////////////////////////////////////////

using System;
using System.Net.Sockets;


using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sends a guild scout denial whose body is guildUniqueId written as an int. The caller sets
    /// the field before calling MakeByteStream(CClient).
    /// </summary>
    public class sGAME_REQ_GUILD_SCOUT_DENY : AsyncSocketClass, I_MAKE_STREAM
    {
        /// <summary>
        /// The caller must set this before sending; its value is written on every call.
        /// </summary>
        public int guildUniqueId;

        /***********************생성자***********************************/
        public sGAME_REQ_GUILD_SCOUT_DENY(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        /****************************************************************/
        /******               Class  Members                **************/
        /****************************************************************/
        public int MakeByteStream(ref byte[] stream)
        {
            int pos = 0;

            return pos;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;

            Array.Clear(stream, 0, 10240);
            try
            {
                // This write is inside the try, so a write error is reported together with send
                // errors. pos afterwards is the length given to Send.
                CONVERT_DATA.IntToStream(ref stream, ref pos, guildUniqueId);
                // Send's false result is the failure signal; it is rethrown as an exception for
                // the catch below.
                if (!client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, PROTOCOL.GAME_REQ_GUILD_SCOUT_DENY, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception error)
            {
                // Errors are reported through base.ErrorOccured with this protocol's id and are
                // not passed up.
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_REQ_GUILD_SCOUT_DENY, error.ToString(), error);
                base.ErrorOccured(e);
            }
        }
    }
}
