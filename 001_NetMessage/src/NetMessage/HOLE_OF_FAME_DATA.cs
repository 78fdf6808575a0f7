/*
 * Holds five hall of fame values and reads or writes them as five ints in index order, 0 through
 * 4.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The hall of fame record of a player, one value per eHOLE_OF_FAME.
    /// </summary>
    public class HOLE_OF_FAME_DATA
    {
        public int[] fameRecord;

        public HOLE_OF_FAME_DATA()
        {
            fameRecord = new int[5];
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            // Both loops run over a fixed 5, so if a caller replaces fameRecord with an array
            // shorter than 5, these loops throw IndexOutOfRangeException.
            for (int i = 0; i < 5; i++)
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref fameRecord[i]);
            }
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            for (int i = 0; i < 5; i++)
            {
                CONVERT_DATA.IntToStream(ref stream, ref pos, fameRecord[i]);
            }
        }
    }
}
