/*
 * Writes questIndex as one int and sends it to the game server under
 * eSERVER_GAME_REQ.GAME_REQ_QUEST_COMPLETE; the same enum value labels the error args when writing
 * or sending fails. Nothing is thrown to the caller.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Claims the reward of a completed quest.
    /// </summary>
    public class sGAME_REQ_QUEST_COMPLETE : AsyncSocketClass
    {
        /// <summary>
        /// Sent as is; no range check happens here, so any int, negative ones included, goes out.
        /// </summary>
        public int questIndex;

        public sGAME_REQ_QUEST_COMPLETE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, questIndex);

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_QUEST_COMPLETE, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_QUEST_COMPLETE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
