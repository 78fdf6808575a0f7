/*
 * Decodes the special sponsor reward answer: ack, err, a bool flag, then a reward type byte and
 * two ints for value and count.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The special sponsor reward, if the player has got it.
    /// </summary>
    public class sGAME_ANS_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        /// <summary>
        /// The reward fields are read whatever this flag holds, so the stream carries them even
        /// when it is false.
        /// </summary>
        public bool haveGotRewareded;
        public byte rewardType;
        public int rewardValue;
        public int rewardCount;

        public sGAME_ANS_SPONSORSHIP_SPECIALSPONSOR_REWARDINFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                // Read with StreamToBool, so its width on the wire is whatever that helper
                // consumes; rewardType starts right after it.
                CONVERT_DATA.StreamToBool(ref stream, ref start_index, ref haveGotRewareded);
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref rewardType);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rewardValue);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref rewardCount);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22437, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
