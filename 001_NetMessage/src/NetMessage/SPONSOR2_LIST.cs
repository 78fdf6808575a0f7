/*
 * Carries one offered sponsor as a fixed-layout record. ParseByteStream reads a byte, a byte and
 * an int at the caller's shared position, and MakeByteStream writes the same three fields in the
 * same order, so the two methods must change together.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A sponsor offered to the player: id, the grade it asks for and its confidence.
    /// </summary>
    public class SPONSOR2_LIST
    {
        public byte sponsor2ID;
        public byte grade;
        public int confidence;

        public SPONSOR2_LIST()
        {
        }

        /// <summary>
        /// Starts at pos and leaves it just past this record, so the caller can parse the next
        /// record from the same stream.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref sponsor2ID);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref confidence);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.ByteToStream(ref stream, ref pos, sponsor2ID);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, confidence);
        }
    }
}
