/*
 * Buys a trophy. MakeByteStream writes shopId into a buffer of SIZE_DEFINE.MAX_PACKET_SIZE bytes
 * and sends the written length under number 21354. Any failure is reported through ErrorOccured
 * instead of being thrown.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Buys a trophy from the trophy shop.
    /// </summary>
    public class sGAME_REQ_TROPHY_BUY : AsyncSocketClass
    {
        public int shopId;

        public sGAME_REQ_TROPHY_BUY(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // IntToStream advances pos by ref, so afterwards pos is the length passed to Send.
                CONVERT_DATA.IntToStream(ref stream, ref pos, shopId);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21354, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                // This uses the same number as the Send call, so the report matches the request.
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21354, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
