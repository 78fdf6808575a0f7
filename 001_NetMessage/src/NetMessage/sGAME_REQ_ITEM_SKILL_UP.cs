/*
 * Serializes a target item and a material item, each as a type byte followed by a signed inventory
 * index, and sends them to the game server as request 21420. Errors while writing, or a false
 * return from Send, are reported through ErrorOccured, not thrown.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Raises an item's skill level with a material item.
    /// </summary>
    public class sGAME_REQ_ITEM_SKILL_UP : AsyncSocketClass
    {
        public byte itemType;
        /// <summary>
        /// Signed, so it holds -128 to 127; it is written with SByteToStream rather than
        /// ByteToStream, as is materialInvenIndex.
        /// </summary>
        public sbyte invenIndex;
        public byte materialItemType;
        public sbyte materialInvenIndex;

        public sGAME_REQ_ITEM_SKILL_UP(AsyncSocketErrorEventHandler handler)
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
                CONVERT_DATA.ByteToStream(ref stream, ref pos, materialItemType);
                CONVERT_DATA.SByteToStream(ref stream, ref pos, materialInvenIndex);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21420, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21420, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
