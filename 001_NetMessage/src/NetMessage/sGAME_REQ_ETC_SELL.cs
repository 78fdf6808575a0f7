/*
 * Sells a count of one etc item. The body is the inventory index followed by the item count, in
 * that fixed order. The message is sent to the game server by its enum id, and any failure is
 * reported through ErrorOccured rather than thrown.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Sells a number of one etc item.
    /// </summary>
    public class sGAME_REQ_ETC_SELL : AsyncSocketClass
    {
        /// <summary>
        /// Signed byte, so it holds -128 to 127 as written by SByteToStream.
        /// </summary>
        public sbyte invenIndex;
        /// <summary>
        /// Unsigned 16-bit value, so 0 to 65535 items can be requested.
        /// </summary>
        public ushort itemCount;

        public sGAME_REQ_ETC_SELL(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // Index first, count second; swapping these lines would change the byte layout of
                // the body.
                CONVERT_DATA.SByteToStream(ref stream, ref pos, invenIndex);
                CONVERT_DATA.UShortToStream(ref stream, ref pos, itemCount);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_ETC_SELL, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_ETC_SELL, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
