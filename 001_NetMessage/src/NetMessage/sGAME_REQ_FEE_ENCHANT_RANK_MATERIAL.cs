/*
 * Raises the rank of an enchant material item. The body has three fields in fixed order: item
 * type, inventory index, then tried rank. It is sent to the game server with the literal id 21360,
 * and failures are reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Raises the rank of an enchant material item of the given type.
    /// </summary>
    public class sGAME_REQ_FEE_ENCHANT_RANK_MATERIAL : AsyncSocketClass
    {
        /// <summary>
        /// Written first as an unsigned byte.
        /// </summary>
        public byte itemType;
        /// <summary>
        /// Written second as a signed byte, so it holds -128 to 127.
        /// </summary>
        public sbyte invenIndex;
        /// <summary>
        /// Written last as an unsigned byte.
        /// </summary>
        public byte tryRank;

        public sGAME_REQ_FEE_ENCHANT_RANK_MATERIAL(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref pos, itemType);
                CONVERT_DATA.SByteToStream(ref stream, ref pos, invenIndex);
                CONVERT_DATA.ByteToStream(ref stream, ref pos, tryRank);

                // Reordering the three writes above changes the body layout; pos after them is the
                // body length.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21360, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21360, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
