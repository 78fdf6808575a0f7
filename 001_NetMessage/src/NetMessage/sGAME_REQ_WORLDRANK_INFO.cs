/*
 * Requests the state of the current world championship for one type. worldRankType is written as
 * an int and the written length is sent under number 21355. Any failure is reported through
 * ErrorOccured instead of being thrown.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Asks for the state of the current world championship of the given type.
    /// </summary>
    public class sGAME_REQ_WORLDRANK_INFO : Interface.AsyncSocketClass
    {
        public int worldRankType;

        public sGAME_REQ_WORLDRANK_INFO(Interface.AsyncSocketErrorEventHandler handler)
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
                // start_index starts at 0 and ends just past the int, so only this field's bytes
                // fall within the sent length.
                CONVERT_DATA.IntToStream(ref stream, ref start_index, worldRankType);
                if (!client.Send(20000, start_index, 21355, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21355, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
