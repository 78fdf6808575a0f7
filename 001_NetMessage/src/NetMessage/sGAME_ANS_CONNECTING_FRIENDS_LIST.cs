/*
 * Decodes the connecting friends reply: a result byte, an error code and a count, then a fixed
 * block of 49 CONNECTING_FRIEND_INFO entries read back to back. The constructor fills every slot
 * before any parse, so each entry parses into an existing object. A failure is reported through
 * ErrorOccured with code 22346.
 */
using System;
using Interface;

namespace NetMessage
{
    public class sGAME_ANS_CONNECTING_FRIENDS_LIST : AsyncSocketClass
    {
        public byte ack;
        public ushort err;

        public ushort connectingFriendsCnt;

        public CONNECTING_FRIEND_INFO[] connectingFriendsInfo = new CONNECTING_FRIEND_INFO[49];

        public sGAME_ANS_CONNECTING_FRIENDS_LIST (AsyncSocketErrorEventHandler handler)
        {
            for (int i = 0; i < 49; i++)
            {
                this.connectingFriendsInfo[i] = new CONNECTING_FRIEND_INFO();
            } 

            this.OnError += handler; 
        }
        
        public void ParseByteStream(ref byte[] stream)
        {
            int idx = 0;

            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref idx, ref this.ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.err);

                // connectingFriendsCnt is only stored. The loop below still reads all 49 entries,
                // so where each entry starts in the stream does not depend on the count.
                CONVERT_DATA.StreamToUShort(ref stream, ref idx, ref this.connectingFriendsCnt);
                
                for (int i = 0; i < 49; i++)
                {
                    this.connectingFriendsInfo[i].ParseByteStream(ref stream, ref idx);
                }
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs ex2 = new AsyncSocketErrorEventArgs(22346, ex.ToString(), ex);
                this.ErrorOccured(ex2);
            }
        } 
    }
}
