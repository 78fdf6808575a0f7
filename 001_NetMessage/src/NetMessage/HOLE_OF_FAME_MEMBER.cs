/*
 * Carries one hall of fame member and copies it to and from a byte stream: long id, 23-char login
 * id, level, grade and icon. The registration timestamp comes last and reads and writes its own
 * part of the stream.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A member of the hall of fame.
    /// </summary>
    public class HOLE_OF_FAME_MEMBER
    {
        public long hubUniqueid;
        public char[] loginId;
        public byte level;
        public byte grade;
        public int iconId;
        public DBTIMESTAMP registDate;

        public HOLE_OF_FAME_MEMBER()
        {
            loginId = new char[23];
            Array.Clear(loginId, 0, 23);
            // Both stream methods call into registDate directly, so it must be non-null. The
            // constructor sets it, but if a caller later sets it to null, those calls throw
            // NullReferenceException.
            registDate = new DBTIMESTAMP();
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueid);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 23);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
            // The timestamp continues from the same pos after iconId, so its layout forms the tail
            // of this record's layout.
            registDate.ParseByteStream(ref stream, ref pos);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, hubUniqueid);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 23);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, grade);
            CONVERT_DATA.IntToStream(ref stream, ref pos, iconId);
            registDate.MakeByteStream(ref stream, ref pos);
        }
    }
}
