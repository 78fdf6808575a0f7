/*
 * Holds one AI caddie friend and writes or reads it as id, level and then the playable time, in
 * the same order both ways.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// An AI caddie friend: its id, level and the time it may play next.
    /// </summary>
    public class FRIENDAI
    {
        public int aiId;
        public byte level;
        public DBTIMESTAMP playTime;

        public FRIENDAI()
        {
            // Created here because both stream methods call into playTime, which would throw if it
            // were null.
            playTime = new DBTIMESTAMP();
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref aiId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
            playTime.ParseByteStream(ref stream, ref pos);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, aiId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
            playTime.MakeByteStream(ref stream, ref pos);
        }
    }
}
