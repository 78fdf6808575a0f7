/*
 * Builds and sends a request to move to the chat room held in chatRoomIndex, which must be set
 * before MakeByteStream. A failed send is turned into an exception. That way it reaches
 * ErrorOccured along the same path as a serialization failure.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Moves to another chat room (channel).
    /// </summary>
    public class sCHAT_REQ_CHATROOM_MOVE : AsyncSocketClass
    {
        public int chatRoomIndex;

        public sCHAT_REQ_CHATROOM_MOVE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            // The payload is written into a MAX_PACKET_SIZE buffer. Only the first pos bytes are
            // meaningful.
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, chatRoomIndex);
                // After the write, pos is the payload length, and it is passed to Send with the
                // chat server type and the request id.
                if (false == client.Send((int)eSERVER_TYPE.CHAT, pos, (int)eSERVER_CHAT_REQ.CHAT_REQ_CHATROOM_MOVE, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_CHAT_REQ.CHAT_REQ_CHATROOM_MOVE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
