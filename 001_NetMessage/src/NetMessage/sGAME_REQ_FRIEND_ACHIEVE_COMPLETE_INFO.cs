/*
 * Sends a request for one friend's achievement state. The friend is identified by the uId long,
 * which the caller sets before MakeByteStream. uId has no initializer, so an unset value goes out
 * as 0.
 */
using System;

namespace NetMessage
{
    public class sGAME_REQ_FRIEND_ACHIEVE_COMPLETE_INFO : Interface.AsyncSocketClass
    {
        public long uId;

        public sGAME_REQ_FRIEND_ACHIEVE_COMPLETE_INFO(Interface.AsyncSocketErrorEventHandler handler)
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
                // After this write, start_index equals the encoded size of uId, which Send uses as
                // the payload length.
                CONVERT_DATA.LongToStream(ref stream, ref start_index, uId);

                if (!client.Send(GLOBAL_CONST.SENDER_ID, start_index, (int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_ACHIEVE_COMPLETE_INFO, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs((int)CONST_PACKITEM.PM_GAME_REQ_FRIEND_ACHIEVE_COMPLETE_INFO, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
