/*
 * Sends request 21439 carrying sponsor2ID and exactly three mission ids, each as an int, so the
 * body is four ints in that order. Failures are caught and passed to ErrorOccured.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// Signs a contract with a sponsor for the chosen missions.
    /// </summary>
    public class sGAME_REQ_SPONSOR2_CONTRACT : Interface.AsyncSocketClass
    {
        public int sponsor2ID;
        public int[] missionID;

        public sGAME_REQ_SPONSOR2_CONTRACT(Interface.AsyncSocketErrorEventHandler handler)
        {
            // Three slots, matching the fixed loop in MakeByteStream; unused slots stay 0 and are
            // still sent.
            missionID = new int[3];
            this.OnError += handler;
        }

        public void MakeByteStream(Interface.CClient client)
        {
            byte[] stream = new byte[10240];
            int start_index = 0;
            Array.Clear(stream, 0, 10240);
            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref start_index, sponsor2ID);
                // The count is a fixed 3, not missionID.Length; an array shorter than three would
                // throw here, and the catch would report it.
                for (int i = 0; i < 3; i++)
                {
                    CONVERT_DATA.IntToStream(ref stream, ref start_index, missionID[i]);
                }
                if (!client.Send(20000, start_index, 21439, stream))
                {
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
                }
            }
            catch (Exception ex)
            {
                Interface.AsyncSocketErrorEventArgs e = new Interface.AsyncSocketErrorEventArgs(21439, ex.ToString(), ex);
                ErrorOccured(e);
            }
        }
    }
}
