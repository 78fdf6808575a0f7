/*
 * Sends an empty-bodied request, number 21419, through the given CClient; any failure is caught
 * and passed to ErrorOccured instead of being thrown to the caller.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks which limited shop items were already bought. No body.
    /// </summary>
    public class sGAME_REQ_INAPP_LIMITED_PURCHASED_TYPE : AsyncSocketClass
    {
        public sGAME_REQ_INAPP_LIMITED_PURCHASED_TYPE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // pos is never moved, so Send gets 0 as its second argument and no body bytes are
                // written before it.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21419, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21419, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
