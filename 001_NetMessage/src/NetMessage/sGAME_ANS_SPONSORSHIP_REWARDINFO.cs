/*
 * Decodes the sponsorship reward answer: ack, err, the sponsee's WorldstarInfo, then a reward type
 * byte and two ints for value and count.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The sponsorship reward of the finished period.
    /// </summary>
    public class sGAME_ANS_SPONSORSHIP_REWARDINFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public WorldstarInfo sponsee;
        public byte rewardType;
        public int rewardValue;
        public int rewardCount;

        public sGAME_ANS_SPONSORSHIP_REWARDINFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Made once and parsed in place, so a reference a caller holds is refilled by the next
            // parse.
            sponsee = new WorldstarInfo();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                // The sponsee block sits before the reward fields, so its size decides where
                // rewardType starts; a change in WorldstarInfo's layout shifts every later read.
                sponsee.ParseByteStream(ref stream, ref start_index);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref rewardType);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rewardValue);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rewardCount);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22436, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
