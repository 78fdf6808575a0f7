/*
 * Carries one whole mail in a fixed binary layout. ParseByteStream reads the fields from a byte
 * stream and MakeByteStream writes them in the same order, each advancing the shared pos past what
 * it handled. The constructor allocates the fixed-size arrays and nested records that both methods
 * rely on, so either can run on a new instance.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// A whole mail: sender, text and attachment.
    /// </summary>
    public class CACHEMAILINFO
    {
        public long mailUniqueId;
        public byte mailType;
        public long sendHubUniqueId;
        public char[] loginId;
        public char[] content;
        public byte read;
        public byte recvAttach;
        public ATTACHITEMINFO attachItemInfo;
        public int storePeriod;
        public DBTIMESTAMP sendDate;
        public DBTIMESTAMP validDate;

        /// <summary>
        /// The sizes 32 and 200 must match the counts passed in both stream methods. Because the
        /// arrays start zeroed, a mail written before any parse sends empty text.
        /// </summary>
        public CACHEMAILINFO()
        {
            loginId = new char[32];
            Array.Clear(loginId, 0, 32);
            content = new char[200];
            Array.Clear(content, 0, 200);
            attachItemInfo = new ATTACHITEMINFO();
            sendDate = new DBTIMESTAMP();
            validDate = new DBTIMESTAMP();
        }

        /// <summary>
        /// The order here is the wire layout. Moving or resizing any field shifts every field after
        /// it, so a change must be made together with MakeByteStream and the other side's format.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref mailUniqueId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref mailType);
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref sendHubUniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref content, 200);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref read);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref recvAttach);
            // The attachment and both timestamps parse themselves in place, continuing from pos.
            attachItemInfo.ParseByteStream(ref stream, ref pos);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref storePeriod);
            sendDate.ParseByteStream(ref stream, ref pos);
            validDate.ParseByteStream(ref stream, ref pos);
        }

        /// <summary>
        /// This mirrors ParseByteStream field for field, so bytes written here parse back into the
        /// same values.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, mailUniqueId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, mailType);
            CONVERT_DATA.LongToStream(ref stream, ref pos, sendHubUniqueId);
            CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, 32);
            CONVERT_DATA.CharToStream(ref stream, ref pos, content, 200);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, read);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, recvAttach);
            attachItemInfo.MakeByteStream(ref stream, ref pos);
            CONVERT_DATA.IntToStream(ref stream, ref pos, storePeriod);
            sendDate.MakeByteStream(ref stream, ref pos);
            validDate.MakeByteStream(ref stream, ref pos);
        }
    }
}
