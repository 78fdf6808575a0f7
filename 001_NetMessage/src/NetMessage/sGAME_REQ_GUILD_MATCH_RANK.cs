/*
 * Requests one page of a league's ranking. The league id and then the paging position are sent,
 * two ints in that order.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for a page of a guild match league's ranking.
    /// </summary>
    public class sGAME_REQ_GUILD_MATCH_RANK : AsyncSocketClass
    {
        public int leagueId;
        /// <summary>
        /// This selects the page. It is not checked here, so the caller sets it for each page
        /// requested.
        /// </summary>
        public int listSeq;

        public sGAME_REQ_GUILD_MATCH_RANK(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, leagueId);
                // This is written second. Swapping it with the league id would send the two values
                // in each other's place, with no error.
                CONVERT_DATA.IntToStream(ref stream, ref pos, listSeq);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21430, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21430, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
