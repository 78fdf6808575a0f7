/*
 * Decodes a block notice: one reason byte, then the start and end timestamps, each parsed in turn
 * from the shared position. A failure is reported with the PROTOCOL.GAME_NOT_USER_BLOCK_INFO code
 * rather than a literal number.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Tells a blocked user why and from when to when the account is blocked.
    /// </summary>
    public class sGAME_NOT_USER_BLOCK_INFO : AsyncSocketClass
    {
        public byte blockReason;
        /// <summary>
        /// Both timestamps are built at declaration so parsing fills them in place.
        /// </summary>
        public DBTIMESTAMP blockStartDate = new DBTIMESTAMP();
        public DBTIMESTAMP blockEndDate = new DBTIMESTAMP();

        public sGAME_NOT_USER_BLOCK_INFO(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;

            try
            {
                // If a later read throws, fields read before it keep their new values.
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref blockReason);
                blockStartDate.ParseByteStream(ref stream, ref pos);
                blockEndDate.ParseByteStream(ref stream, ref pos);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs(PROTOCOL.GAME_NOT_USER_BLOCK_INFO, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
