/*
 * Sends a club's inventory slot and the rank to try for it, slot first as a signed byte and then
 * rank as a byte, under code 21361 to eSERVER_TYPE.SERVER_GAME.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Raises the rank of a club used as enchant material.
    /// </summary>
    public class sGAME_REQ_CLUB_ENCHANT_RANK_MATERIAL : AsyncSocketClass
    {
        public sbyte invenIndex;
        public byte tryRank;

        public sGAME_REQ_CLUB_ENCHANT_RANK_MATERIAL(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            // Unlike the 10240-byte requests, the buffer is sized by MAX_PACKET_SIZE and has no
            // explicit clear; a new array starts zeroed.
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.SByteToStream(ref stream, ref pos, invenIndex);
                CONVERT_DATA.ByteToStream(ref stream, ref pos, tryRank);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, 21361, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(21361, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
