/*
 * Invites a social network friend by their long uid. The uid is written into a cleared 10240-byte
 * buffer and sent under id 21426. Exceptions, including a false result from Send, are passed to
 * ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Invites a social network friend.
    /// </summary>
    public class sGAME_REQ_FACEBOOK_INVITE : Interface.AsyncSocketClass
    {
        /// <summary>
        /// Set by the caller before MakeByteStream; it is written with LongToStream as the only
        /// body value.
        /// </summary>
        public long facebookUid;

        public sGAME_REQ_FACEBOOK_INVITE(Interface.AsyncSocketErrorEventHandler handler)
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
                CONVERT_DATA.LongToStream(ref stream, ref start_index, facebookUid);
                // start_index plays the role of pos: after LongToStream it holds the number of
                // bytes written and is passed as the body length.
                if (!client.Send(20000, start_index, 21426, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                // The error is tagged with the same id 21426 used for the send.
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21426, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
