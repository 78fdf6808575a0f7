/*
 * Holds the current sponsor id, three SPONSOR2_MISSION entries and ten SPONSOR2_LIST entries. It
 * serializes them by handling the id and then delegating to each element in array order.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's sponsor contract with its missions, and the sponsors on offer.
    /// </summary>
    public class SPONSOR2_INFO
    {
        public int sponsor2ID;
        public SPONSOR2_MISSION[] missionInfo;
        public SPONSOR2_LIST[] sponsor2List;

        /// <summary>
        /// Every slot gets an object up front, because both stream methods call into the elements
        /// without a null check. The sizes 3 and 10 must match the loop bounds in those methods.
        /// </summary>
        public SPONSOR2_INFO()
        {
            missionInfo = new SPONSOR2_MISSION[3];
            for (int i = 0; i < 3; i++)
            {
                missionInfo[i] = new SPONSOR2_MISSION();
            }
            sponsor2List = new SPONSOR2_LIST[10];
            for (int i = 0; i < 10; i++)
            {
                sponsor2List[i] = new SPONSOR2_LIST();
            }
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref sponsor2ID);
            // All three missions and all ten list entries are carried with no count before them,
            // so slots the player does not use still take their full space in the stream.
            for (int i = 0; i < 3; i++)
            {
                missionInfo[i].ParseByteStream(ref stream, ref pos);
            }
            for (int i = 0; i < 10; i++)
            {
                sponsor2List[i].ParseByteStream(ref stream, ref pos);
            }
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, sponsor2ID);
            for (int i = 0; i < 3; i++)
            {
                missionInfo[i].MakeByteStream(ref stream, ref pos);
            }
            for (int i = 0; i < 10; i++)
            {
                sponsor2List[i].MakeByteStream(ref stream, ref pos);
            }
        }
    }
}
