/*
 * Asks how often the friend invite mode was played, with an empty body. Failures are not thrown to
 * the caller; they are passed to ErrorOccured under the same enum message id used for the send.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Asks how often the friend invite mode was played. No body.
    /// </summary>
    public class sGAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT : AsyncSocketClass
    {
        public sGAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                // pos is 0 because no field is written, so the body is empty.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                // The error id matches the one sent, which lets handlers identify this request.
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
