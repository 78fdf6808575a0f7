/*
 * Sends bonusType as one byte under eSERVER_GAME_REQ.GAME_REQ_SINGLE_BONUS_CONPENSATION; its body
 * matches the multi game bonus request, and only the request value differs.
 */
using System;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Claims the bonus compensation of a single game.
    /// </summary>
    public class sGAME_REQ_SINGLE_BONUS_CONPENSATION : AsyncSocketClass
    {
        /// <summary>
        /// A single byte, so it holds 0 to 255 and is sent unchecked.
        /// </summary>
        public byte bonusType;

        public sGAME_REQ_SINGLE_BONUS_CONPENSATION(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref pos, bonusType);

                // The enum value is cast to int for Send and again for the error args, so both
                // carry the same number.
                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_SINGLE_BONUS_CONPENSATION, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_SINGLE_BONUS_CONPENSATION, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
