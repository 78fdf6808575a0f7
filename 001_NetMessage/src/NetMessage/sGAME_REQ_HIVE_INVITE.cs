/*
 * Sends a friend invite whose body is one long, hubUid, written into a 10240-byte buffer.
 * start_index is the write position and ends up as the body length passed to Send.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Invites a platform friend.
    /// </summary>
    public class sGAME_REQ_HIVE_INVITE : Interface.AsyncSocketClass
    {
        /// <summary>
        /// This is sent as it stands and is not checked here. It is the only field in the body.
        /// </summary>
        public long hubUid;

        public sGAME_REQ_HIVE_INVITE(Interface.AsyncSocketErrorEventHandler handler)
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
                CONVERT_DATA.LongToStream(ref stream, ref start_index, hubUid);
                // A false return is thrown and caught, so the failure reaches ErrorOccured with
                // this message number.
                if (!client.Send(20000, start_index, 21425, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21425, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
