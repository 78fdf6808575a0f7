/*
 * Sends the friendly-match lobby user request, which has no payload fields.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_FRIENDLY_MATCH_LOBBY_USER : AsyncSocketClass
    {
        public sGAME_REQ_FRIENDLY_MATCH_LOBBY_USER(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        /// <summary>
        /// Nothing is written, so pos stays 0 and Send gets a zero length with an all-zero buffer.
        /// A false return becomes an exception that is reported with id 21502, the same number
        /// passed to Send.
        /// </summary>
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            System.Array.Clear(stream, 0, 10240);

            try
            {
                bool ret = client.Send(20000, pos, 21502, stream);
                if (ret == false)
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21502, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
