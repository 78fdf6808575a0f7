/*
 * Sends a room-knock request: channelId, roomId and isObserver, written in that order before Send.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_ROOM_KNOCK : AsyncSocketClass
    {
        public int channelId;
        public short roomId;
        public bool isObserver;

        public sGAME_REQ_ROOM_KNOCK(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            System.Array.Clear(stream, 0, 10240);

            // channelId goes before roomId here, while sGAME_NOT_ROOM_KNOCK_RESP reads roomId
            // first, so each message keeps its own order.
            CONVERT_DATA.IntToStream(ref stream, ref pos, this.channelId);
            CONVERT_DATA.ShortToStream(ref stream, ref pos, this.roomId);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, this.isObserver);

            // Only Send is guarded. A false return is reported with id 21506, while an exception
            // from the writes above reaches the caller.
            try
            {
                bool ret = client.Send(20000, pos, 21506, stream);
                if (ret == false)
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21506, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
