/*
 * Describes one mailbox entry and serialises it in a fixed order. The scalar fields come first: a
 * long id, three flag bytes and an int store period. The send and valid timestamps follow, and
 * each reads or writes itself at the same shared position.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The summary of a mail in the mailbox.
    /// </summary>
    public class TINYMAILINFO
    {
        public long mailUniqueId;
        public byte mailType;
        public byte read;
        public byte attach;
        public int storePeriod;
        public DBTIMESTAMP sendDate;
        public DBTIMESTAMP validDate;

        public TINYMAILINFO()
        {
            // Both timestamps are created here because ParseByteStream and MakeByteStream call
            // methods on them, and those calls would throw on null.
            sendDate = new DBTIMESTAMP();
            validDate = new DBTIMESTAMP();
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref mailUniqueId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref mailType);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref read);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref attach);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref storePeriod);
            // The send date comes before the valid date in both directions; swapping only one side
            // would read each date into the other's field.
            sendDate.ParseByteStream(ref stream, ref pos);
            validDate.ParseByteStream(ref stream, ref pos);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.LongToStream(ref stream, ref pos, mailUniqueId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, mailType);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, read);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, attach);
            CONVERT_DATA.IntToStream(ref stream, ref pos, storePeriod);
            sendDate.MakeByteStream(ref stream, ref pos);
            validDate.MakeByteStream(ref stream, ref pos);
        }
    }
}
