/*
 * Reads the answer to a quest reward claim: ack, err and the int questIndex, in that order. Its
 * error code comes from the eSERVER_GAME_ANS value GAME_ANS_QUEST_COMPLETE, not from a literal.
 * Read failures go to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Answer to a completed quest's reward claim: the quest the reward was given for.
    /// </summary>
    public class sGAME_ANS_QUEST_COMPLETE : AsyncSocketClass
    {
        public byte ack;
        public ushort err;
        public int questIndex;

        public sGAME_ANS_QUEST_COMPLETE(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void ParseByteStream(ref byte[] stream)
        {
            int pos = 0;
            try
            {
                CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
                CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref questIndex);
            }
            catch (Exception e)
            {
                // The event args keep both the exception and its ToString text, so the handler
                // gets the stack trace as well as the message.
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_ANS.GAME_ANS_QUEST_COMPLETE, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
