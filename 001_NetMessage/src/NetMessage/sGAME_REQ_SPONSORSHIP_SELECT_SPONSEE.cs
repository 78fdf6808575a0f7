/*
 * Sends the sponsor choice. MakeByteStream serializes sponsorHubUid, sponseeHubUid and
 * useFreeCoupon into a cleared buffer, then sends the written length under number 21415. Any
 * failure goes to ErrorOccured rather than being thrown. All three fields must be set before the
 * call, because it reads them exactly as they are.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Chooses the world star the player sponsors.
    /// </summary>
    public class sGAME_REQ_SPONSORSHIP_SELECT_SPONSEE : Interface.AsyncSocketClass
    {
        public long sponsorHubUid;
        public long sponseeHubUid;
        public bool useFreeCoupon;

        public sGAME_REQ_SPONSORSHIP_SELECT_SPONSEE(Interface.AsyncSocketErrorEventHandler handler)
        {
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            Array.Clear(stream, 0, 10240);
            try
            {
                // Each call writes at start_index and advances it by ref. The order of these three
                // lines therefore fixes the byte layout, and start_index ends as the total written
                // length.
                CONVERT_DATA.LongToStream(ref stream, ref start_index, sponsorHubUid);
                CONVERT_DATA.LongToStream(ref stream, ref start_index, sponseeHubUid);
                CONVERT_DATA.BoolToStream(ref stream, ref start_index, useFreeCoupon);
                if (!client.Send(20000, start_index, 21415, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21415, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
