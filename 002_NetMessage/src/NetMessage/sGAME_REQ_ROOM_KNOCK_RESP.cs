/*
 * Sends the answer to a room knock: a permit flag, the targetId buffer and an isObserver flag.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
    public class sGAME_REQ_ROOM_KNOCK_RESP : AsyncSocketClass
    {
        public bool permit;
        public char[] targetId;
        public bool isObserver;

        public sGAME_REQ_ROOM_KNOCK_RESP(AsyncSocketErrorEventHandler handler)
        {
            base.OnError += handler;
            // The buffer starts as 23 zero chars. Its length must stay 23 to match the count
            // CharToStream is given.
            this.targetId = new char[23];
            System.Array.Clear(this.targetId, 0, 23);
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[10240];
            int pos = 0;
            System.Array.Clear(stream, 0, 10240);
            // permit comes first, then targetId, then isObserver, and the receiver depends on this
            // order.
            CONVERT_DATA.BoolToStream(ref stream, ref pos, this.permit);
            CONVERT_DATA.CharToStream(ref stream, ref pos, this.targetId, 23);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, this.isObserver);

            // Only Send is guarded. A false return is turned into an exception and reported with
            // id 21507, the same number passed to Send.
            try
            {
                bool ret = client.Send(20000, pos, 21507, stream);
                if (ret == false)
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception ex)
            {
                AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21507, ex.ToString(), ex);
                this.ErrorOccured(e);
            }
        }
    }
}
