/*
 * Requests a page of leaderboard rows. worldRankId and then startRank are serialized as ints, and
 * the written length is sent under number 21357. Failures reach ErrorOccured rather than the
 * caller.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Asks for a page of 25 leaderboard rows from startRank.
    /// </summary>
    public class sGAME_REQ_WORLDRANK_RANK_INFO : Interface.AsyncSocketClass
    {
        /// <summary>
        /// This value is not checked here; whatever is set, including 0, is sent.
        /// </summary>
        public int worldRankId;
        public int startRank;

        public sGAME_REQ_WORLDRANK_RANK_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            Array.Clear(stream, 0, 10240);
            try
            {
                // worldRankId comes first and startRank second. Reordering these lines swaps the
                // two values in the sent bytes.
                CONVERT_DATA.IntToStream(ref stream, ref start_index, worldRankId);
                CONVERT_DATA.IntToStream(ref stream, ref start_index, startRank);
                if (!client.Send(20000, start_index, 21357, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21357, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
