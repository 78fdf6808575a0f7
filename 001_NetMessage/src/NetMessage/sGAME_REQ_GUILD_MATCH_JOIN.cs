/*
 * Enters a guild match league by sending a single int league id to the game server.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Enters the guild into a guild match league.
    /// </summary>
    public class sGAME_REQ_GUILD_MATCH_JOIN : AsyncSocketClass
    {
        public int leagueId;

        public sGAME_REQ_GUILD_MATCH_JOIN(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // pos is zero before this write, so afterwards it equals the size that
                // CONVERT_DATA gives the int. That size is the length sent.
                CONVERT_DATA.IntToStream(ref stream, ref pos, leagueId);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21429, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21429, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
