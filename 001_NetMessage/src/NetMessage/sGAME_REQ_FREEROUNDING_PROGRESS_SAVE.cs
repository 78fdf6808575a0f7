/*
 * Saves the stars for one free rounding course and tee. The body is courseIndex, then teePos as
 * ints, then a one-byte count of starInfo, then each star value as an int in list order. The
 * request is sent to the game server by enum id, and any exception, including a null starInfo, is
 * passed to ErrorOccured.
 */
using System;
using System.Collections.Generic;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Saves the stars of a free rounding course and tee: a count, then the values.
    /// </summary>
    public class sGAME_REQ_FREEROUNDING_PROGRESS_SAVE : AsyncSocketClass
    {
        public int courseIndex;
        public int teePos;
        /// <summary>
        /// Starts empty; the caller adds values before MakeByteStream. An empty list still sends a
        /// count of 0 and no values.
        /// </summary>
        public List<int> starInfo = new List<int>();

        public sGAME_REQ_FREEROUNDING_PROGRESS_SAVE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, courseIndex);
                CONVERT_DATA.IntToStream(ref stream, ref pos, teePos);
                // The count is written before the values so the list length precedes them; it is
                // cast to byte, so it takes one byte on the wire.
                CONVERT_DATA.ByteToStream(ref stream, ref pos, (byte)starInfo.Count);
                // Each value is appended with IntToStream, so pos advances once per entry and ends
                // at the full body length.
                foreach (int value in starInfo)
                    CONVERT_DATA.IntToStream(ref stream, ref pos, value);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_FREEROUNDING_PROGRESS_SAVE, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_FREEROUNDING_PROGRESS_SAVE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
