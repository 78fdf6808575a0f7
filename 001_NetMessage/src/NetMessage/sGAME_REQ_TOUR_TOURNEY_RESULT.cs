/*
 * Requests the last tour trial's result with no body. Number 21333 goes to client.Send with a zero
 * length. Both a failed send and any exception end in ErrorOccured with that same number.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Asks for the result of the last tour trial; the body is empty.
    /// </summary>
    public class sGAME_REQ_TOUR_TOURNEY_RESULT : Interface.AsyncSocketClass
    {

        public sGAME_REQ_TOUR_TOURNEY_RESULT(Interface.AsyncSocketErrorEventHandler handler)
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
                // Nothing is written before this call, so start_index is 0 and the sent length is
                // zero.
                if (!client.Send(20000, start_index, 21333, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21333, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
