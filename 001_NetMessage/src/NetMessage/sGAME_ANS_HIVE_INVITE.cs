/*
 * Reads the answer to an invitation: ack, err, the 64-bit hubUid and recvHeartCount, in that
 * order, with start_index advanced by each reader. A failure in any read is wrapped with code
 * 22440 and handed to ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Confirms the invitation and the hearts received for it.
    /// </summary>
    public class sGAME_ANS_HIVE_INVITE : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public long hubUid;
        public int recvHeartCount;

        public sGAME_ANS_HIVE_INVITE(Interface.AsyncSocketErrorEventHandler handler)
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
                // hubUid is read as a long before the int that follows, and swapping the two calls
                // would misread both.
                CONVERT_DATA.StreamToLong(ref stream, ref start_index, ref hubUid);
                CONVERT_DATA.StreamToInt(ref stream, ref start_index, ref recvHeartCount);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22440, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
