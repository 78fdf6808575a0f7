/*
 * Asks for the purchase limits with an empty body. pos stays 0 and is passed to Send as the
 * length.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks for the purchase limits of the shop items. No body.
    /// </summary>
    public class sGAME_REQ_INAPPLIMIT_INFO : AsyncSocketClass
    {
        public sGAME_REQ_INAPPLIMIT_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // Send returning false is turned into an exception so that it is reported through
                // ErrorOccured along with any other failure.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21351, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21351, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
