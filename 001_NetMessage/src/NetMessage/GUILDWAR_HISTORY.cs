/*
 * Records one guild war fight and copies it to and from a byte stream. The fields are the play
 * number, two long member ids, the score, a byte result and the stars gained, in the same order
 * both ways.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// One fight of the guild war: attacker, defender, score and stars won.
    /// </summary>
    public class GUILDWAR_HISTORY
    {
        public int playNumber;
        public long attackerhubUniqueid;
        public long defenderHubUniqueid;
        public int score;
        public byte result;
        public int gainStar;

        /// <summary>
        /// There are no buffers to allocate, so a new instance has every field at zero until
        /// ParseByteStream fills it.
        /// </summary>
        public GUILDWAR_HISTORY()
        {
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref playNumber);
            // The attacker id comes before the defender id. Both are longs, so swapping the two
            // calls would still parse without error but would reverse the roles.
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref attackerhubUniqueid);
            CONVERT_DATA.StreamToLong(ref stream, ref pos, ref defenderHubUniqueid);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref score);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref result);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gainStar);
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, playNumber);
            CONVERT_DATA.LongToStream(ref stream, ref pos, attackerhubUniqueid);
            CONVERT_DATA.LongToStream(ref stream, ref pos, defenderHubUniqueid);
            CONVERT_DATA.IntToStream(ref stream, ref pos, score);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, result);
            CONVERT_DATA.IntToStream(ref stream, ref pos, gainStar);
        }
    }
}
