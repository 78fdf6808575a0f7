/*
 * Parses the friend invitation answer: after ack and err, the FRIENDS_INVITE_INFO object reads its
 * own fields from the shared index, so its layout decides where this message ends.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The invitation counts.
    /// </summary>
    public class sGAME_ANS_FRIENDS_INVITE_INFO : Interface.AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public FRIENDS_INVITE_INFO friendsInviteInfo;

        public sGAME_ANS_FRIENDS_INVITE_INFO(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Created before parsing, because ParseByteStream fills this existing object rather
            // than returning a new one.
            friendsInviteInfo = new FRIENDS_INVITE_INFO();
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref start_index, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref start_index, ref err);
                friendsInviteInfo.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                // Any failure, including one inside the nested parse, is reported with code 22337.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(22337, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
