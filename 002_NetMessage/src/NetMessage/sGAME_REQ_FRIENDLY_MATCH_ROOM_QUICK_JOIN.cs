/*
 * Sends a friendly-match quick-join request that carries gameMode and distance, written in that
 * order.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_FRIENDLY_MATCH_ROOM_QUICK_JOIN : AsyncSocketClass
    {
        public byte gameMode;
        public float distance;

        public sGAME_REQ_FRIENDLY_MATCH_ROOM_QUICK_JOIN(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
        }
        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            System.Array.Clear(stream, 0, 10240);
            // These writes happen before the try, so an exception from them reaches the caller
            // directly. Only a Send failure is reported through ErrorOccured with id 21509.
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.gameMode);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.distance);

            try
            {
                // pos now holds the number of bytes written, and it is passed to Send as the
                // payload length.
                bool ret = client.Send(20000, pos, 21509, stream);
                if (ret == false)
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21509, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
