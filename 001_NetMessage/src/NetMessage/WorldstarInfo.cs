/*
 * Holds the identity of a star the player can sponsor: long uid, 32-char login id, level byte and
 * grade byte. Both methods move these fields to and from the stream in that order.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A world star the player can sponsor.
    /// </summary>
    public class WorldstarInfo
    {
        public long hubUid;
        public char[] loginId;
        public byte level;
        public byte grade;

        public WorldstarInfo()
        {
            // Sized to the 32 chars both stream methods pass.
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUid);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            // The two trailing bytes must keep the level-then-grade order on both sides.
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUid);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 32);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
        }
    }
}
