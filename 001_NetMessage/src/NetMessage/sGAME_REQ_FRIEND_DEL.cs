/*
 * Sends a friend deletion request with two fields set by the caller: friendType as an int,
 * followed by the friend's uId as a long.
 */
using System;

namespace NetMessage
{
    public class sGAME_REQ_FRIEND_DEL : Interface.AsyncSocketClass
    {
        public int friendType = 0;
        public long uId = 0;

        public sGAME_REQ_FRIEND_DEL(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            System.Array.Clear(stream, 0, GLOBAL_CONST.STREAM_LENGTH);
            try
            {
                // The write order must match the receiver: friendType first, then uId. This is the
                // same order in which sGAME_ANS_FRIEND_DEL reads them back. start_index then holds
                // the combined length passed to Send.
                CONVERT_DATA.IntToStream(ref stream, ref start_index, friendType);
                CONVERT_DATA.LongToStream(ref stream, ref start_index, uId);

                if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_DEL, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_DEL, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
