/*
 * Carries one notice between a byte stream and its fields. ParseByteStream and MakeByteStream
 * handle the index, the system flag, the repeat count, both dates and the text in one shared
 * order, advancing a common position.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A notice from the operators, shown between two dates.
    /// </summary>
    public class NOTICE_INFO
    {
        public int notiIndex;
        public bool system;
        public byte repeat;
        public DBTIMESTAMP s_notiDate;
        public DBTIMESTAMP e_notiDate;
        public char[] notiText;

        /// <summary>
        /// Both dates are created here, because the stream methods call into them.
        /// </summary>
        public NOTICE_INFO()
        {
            s_notiDate = new DBTIMESTAMP();
            e_notiDate = new DBTIMESTAMP();
            // The text always takes 256 characters, the same length both stream methods pass, so a
            // shorter notice keeps zeros after its text.
            notiText = new char[256];
            Array.Clear(notiText, 0, 256);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref notiIndex);
            CONVERT_DATA.StreamToBool(ref stream, ref pos, ref system);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref repeat);
            s_notiDate.ParseByteStream(ref stream, ref pos);
            e_notiDate.ParseByteStream(ref stream, ref pos);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref notiText, 256);
        }

        /// <summary>
        /// Writes the fields in the same order that ParseByteStream reads them.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, notiIndex);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, system);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, repeat);
            s_notiDate.MakeByteStream(ref stream, ref pos);
            e_notiDate.MakeByteStream(ref stream, ref pos);
            CONVERT_DATA.CharToStream(ref stream, ref pos, notiText, 256);
        }
    }
}
