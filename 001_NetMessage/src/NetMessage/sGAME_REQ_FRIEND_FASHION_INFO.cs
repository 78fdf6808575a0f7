/*
 * Asks for the look of one friend. The friend's long uid is the whole body. It is written into a
 * cleared 10240-byte buffer, sent under id 21311, and any exception is reported through
 * ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Asks for the look of a friend.
    /// </summary>
    public class sGAME_REQ_FRIEND_FASHION_INFO : Interface.AsyncSocketClass
    {
        /// <summary>
        /// Uid of the friend to look up; set it before MakeByteStream.
        /// </summary>
        public long friendUId;

        public sGAME_REQ_FRIEND_FASHION_INFO(Interface.AsyncSocketErrorEventHandler handler)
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
                CONVERT_DATA.LongToStream(ref stream, ref start_index, friendUId);
                // start_index, moved past the uid by LongToStream, is the body length; a false
                // result becomes an exception for the catch below.
                if (!client.Send(20000, start_index, 21311, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21311, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
