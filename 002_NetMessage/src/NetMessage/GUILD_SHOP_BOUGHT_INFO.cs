/*
 * Moves a shop item id and its bought count to and from a byte stream. Both methods use the same
 * order from a shared position, so each mirrors the other.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// How many of one guild shop item the guild has bought.
    /// </summary>
    public class GUILD_SHOP_BOUGHT_INFO
    {
        public int itemId;
        public int boughtCount;

        public GUILD_SHOP_BOUGHT_INFO()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref itemId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref boughtCount);
        }

        /// <summary>
        /// Keep this order in step with ParseByteStream.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, itemId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, boughtCount);
        }
    }
}
