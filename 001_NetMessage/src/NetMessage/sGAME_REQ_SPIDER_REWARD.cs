/*
 * Sends an invite reward claim to the game server: a user type byte, the 32-byte code, a one-byte
 * count, then one 32-byte ASCII field per reward string. Any exception, a false Send included, is
 * caught and reported under eSERVER_GAME_REQ.GAME_REQ_SPIDER_REWARD.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Interface;

namespace NetMessage
{
    /// <summary>
    /// Claims an invite-code reward: sender or receiver, the code, and the reward ids (a count, then each a zero-padded ASCII field).
    /// </summary>
    public class sGAME_REQ_SPIDER_REWARD : AsyncSocketClass
    {
        public byte userType;
        public byte[] code = new byte[32];
        public List<string> rewardList = new List<string>();

        public sGAME_REQ_SPIDER_REWARD(AsyncSocketErrorEventHandler handler)
        {
            OnError += handler;
        }

        public void MakeByteStream(CClient client)
        {
            byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
            int pos = 0;

            try
            {
                CONVERT_DATA.ByteToStream(ref stream, ref pos, userType);
                CONVERT_DATA.MultiByteToStream(ref stream, ref pos, code, 32);
                CONVERT_DATA.ByteToStream(ref stream, ref pos, (byte)rewardList.Count);
                foreach (string value in rewardList)
                {
                    // A fresh zeroed field for each entry pads short strings: "AB" gives two text
                    // bytes and thirty zeros, while a 40-character string is cut to its first 32
                    // bytes by Math.Min.
                    byte[] field = new byte[32];
                    // Encoding.ASCII turns characters outside ASCII into '?', so each character
                    // yields one byte.
                    byte[] text = Encoding.ASCII.GetBytes(value);
                    Buffer.BlockCopy(text, 0, field, 0, Math.Min(text.Length, 32));
                    CONVERT_DATA.MultiByteToStream(ref stream, ref pos, field, 32);
                }

                if (false == client.Send((int)eSERVER_TYPE.SERVER_GAME, pos, (int)eSERVER_GAME_REQ.GAME_REQ_SPIDER_REWARD, stream))
                    throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
            }
            catch (Exception e)
            {
                AsyncSocketErrorEventArgs e0 = new AsyncSocketErrorEventArgs((int)eSERVER_GAME_REQ.GAME_REQ_SPIDER_REWARD, e.ToString(), e);
                ErrorOccured(e0);
            }
        }
    }
}
