/*
 * Decodes a pushed friend-request notice. Its body is a single FRIEND_INFO record starting at
 * offset 0, with no ack or err header, unlike the answer packets. The record is allocated once and
 * reused on each parse.
 */
using System;

namespace NetMessage
{
    public class sGAME_NOT_FRIEND_REQUEST : Interface.AsyncSocketClass
    {
        public FRIEND_INFO friendRequestInfo;

        public sGAME_NOT_FRIEND_REQUEST(Interface.AsyncSocketErrorEventHandler handler)
        {
            friendRequestInfo = new FRIEND_INFO();
            
            this.OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int start_index = 0;
            try
            {
                friendRequestInfo.ParseByteStream(ref stream, ref start_index);
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(0 + (int)CONST_PACKITEM.PM_GAME_NOT_FRIEND_REQUEST, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
