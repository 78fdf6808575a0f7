/*
 * Parses a friend's look: ack, err, the friend's id as a long, the character type, four short base
 * body values and the fashion set id, in that exact order.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The look of a friend: character type, base body and fashion set.
    /// </summary>
    public class sGAME_ANS_FRIEND_FASHION_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public long friendUId;
        public byte charType;
        public short[] baseBody;
        public int fashionSetId;

        public sGAME_ANS_FRIEND_FASHION_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // The loop in ParseByteStream reads exactly four shorts into this array, so it must
            // hold at least four entries.
            baseBody = new short[4];
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToLong(ref stream, ref start_index, ref friendUId);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref charType);
                // Four shorts are read whatever the stream holds, so the fashion set id always
                // comes after exactly four base body values.
                for (int i = 0; i < 4; i++)
                {
                    CONVERT_DATA.StreamToShort(ref stream, ref start_index, ref baseBody[i]);
                }
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref fashionSetId);
            }
            catch (Exception ex)
            {
                // Code 22327 marks a parse failure of this message; fields read before the
                // exception keep their new values.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22327, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
