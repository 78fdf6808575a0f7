using System;

namespace NetMessage
{
    /// <summary>
    /// One server announcement: who achieved what (type is the success category, index1/index2 its
    /// course or item and score), with the key the client sends back for the celebration alarm.
    /// </summary>
    public class ANNOUNCE_INFO
    {
        public char[] loginId = new char[SIZE_DEFINE.MAX_ID_SIZE];
        public byte level;
        public byte type;
        public int index1;
        public int index2;
        public uint announceKey;

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, SIZE_DEFINE.MAX_ID_SIZE);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref type);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref index1);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref index2);
            CONVERT_DATA.StreamToUInt(ref stream, ref pos, ref announceKey);
        }
    }
}
