/*
 * Requests one page of the guild list. The language byte, the search type byte and the paging int
 * are written in that order, and the body length is pos after the three writes.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for a page of guilds of a language; listSeq is the paging position.
    /// </summary>
    public class sGAME_REQ_GUILD_LIST : AsyncSocketClass
    {
        public byte languageCode;
        /// <summary>
        /// This is passed through unchecked; no value is validated before sending.
        /// </summary>
        public byte searchType;
        /// <summary>
        /// The paging position is sent as it stands. Nothing here advances it, so the caller has to
        /// set it before each call to get the next page.
        /// </summary>
        public int listSeq;

        public sGAME_REQ_GUILD_LIST(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref pos, languageCode);
                CONVERT_DATA.ByteToStream(ref stream, ref pos, searchType);
                CONVERT_DATA.IntToStream(ref stream, ref pos, listSeq);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21389, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21389, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
