/*
 * Sends a single team byte to the game server as eSERVER_GAME_REQ.GAME_REQ_ROOM_TEAMCHANGE; write
 * or send failures are caught and passed to ErrorOccured with that value.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Moves the user to the other team of the room.
    /// </summary>
    public class sGAME_REQ_ROOM_TEAMCHANGE : AsyncSocketClass
    {
        /// <summary>
        /// Written as given with no check, so the caller picks which team value goes out; the
        /// default 0 is sent if it is never set.
        /// </summary>
        public byte team;

        public sGAME_REQ_ROOM_TEAMCHANGE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref pos, team);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_ROOM_TEAMCHANGE, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_ROOM_TEAMCHANGE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
