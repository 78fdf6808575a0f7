/*
 * Sends one ushort, tournamentId, to the game server as eSERVER_GAME_REQ.GAME_REQ_ROOM_SETTING.
 * Errors while writing, or a false Send, are caught and reported with that enum value.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Changes the room's tournament.
    /// </summary>
    public class sGAME_REQ_ROOM_SETTING : AsyncSocketClass
    {
        /// <summary>
        /// A ushort, so ids from 0 to 65535 fit; other requests in this set send a tournament id as
        /// an int, so a caller holding an int must cast it.
        /// </summary>
        public ushort tournamentId;

        public sGAME_REQ_ROOM_SETTING(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.UShortToStream(ref stream, ref pos, tournamentId);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_ROOM_SETTING, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_ROOM_SETTING, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
