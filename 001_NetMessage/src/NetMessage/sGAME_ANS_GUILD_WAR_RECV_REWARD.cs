/*
 * Reads the guild war reward answer: ack, err and result, then three parallel arrays of four
 * entries each. The stream is laid out column by column: all four rewardType bytes, then all four
 * rewardValue ints, then all four rewardCount ints. Reward i is therefore rewardType[i],
 * rewardValue[i] and rewardCount[i]. Read errors go to ErrorOccured with code 22464.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The reward of the finished guild war; result 0 means none.
    /// </summary>
    public class sGAME_ANS_GUILD_WAR_RECV_REWARD : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public byte result;
        public byte[] rewardType;
        public int[] rewardValue;
        public int[] rewardCount;

        public sGAME_ANS_GUILD_WAR_RECV_REWARD(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Each array holds four entries, which matches the fixed count of 4 used by every
            // reward loop below.
            rewardType = new byte[4];
            rewardValue = new int[4];
            rewardCount = new int[4];
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref result);
                for (int i = 0; i < 4; i++)
                {
                    // The element is passed by ref, so the reader writes straight into the array
                    // slot.
                    CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref rewardType[i]);
                }
                for (int i = 0; i < 4; i++)
                {
                    CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rewardValue[i]);
                }
                for (int i = 0; i < 4; i++)
                {
                    CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rewardCount[i]);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22464, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
