/*
 * Asks for the ranking of an event match. The body is one int, tournamentIndex. The server type
 * comes from an enum while the message id is the literal 21451, which is repeated in the error
 * report.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for the ranking of an event match.
    /// </summary>
    public class sGAME_REQ_EVENTMATCH_RANK : AsyncSocketClass
    {
        /// <summary>
        /// Written with IntToStream as the only body value.
        /// </summary>
        public int tournamentIndex;

        public sGAME_REQ_EVENTMATCH_RANK(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, tournamentIndex);

                // If the literal id here changes, the one in the error args below has to change
                // with it, or failures would be reported under the wrong id.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21451, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21451, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
