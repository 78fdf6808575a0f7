/*
 * Carries the player's guild grade as one byte, which ParseByteStream and MakeByteStream move
 * through CONVERT_DATA at the caller's pos.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's own place in the guild.
    /// </summary>
    public class MYGUILDMEMBERINFO
    {
        public byte guildGrade;

        public MYGUILDMEMBERINFO()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref guildGrade);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.ByteToStream(ref stream, ref pos, guildGrade);
        }
    }
}
