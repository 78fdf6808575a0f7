/*
 * Serialises the world career as two ints followed by a 5 by 3 grid of stage clear values, fifteen
 * ints in all. Both methods walk the grid row by row, so the record is seventeen ints long.
 */
using System;

namespace NetMessage
{
    /// <summary>
    /// The player's world career: career id, fame point and the clear value of each stage of the five grades.
    /// </summary>
    public class WORLD_CAREER_INFO
    {
        public int worldCareerId;
        public int worldPoint;
        public int[][] stageClearInfo;

        public WORLD_CAREER_INFO()
        {
            // The jagged grid is built here because ParseByteStream writes into existing rows by
            // ref, which would throw on a null row.
            stageClearInfo = new int[5][];
            for (int i = 0; i < 5; i++)
            {
                stageClearInfo[i] = new int[3];
            }
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref worldCareerId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref worldPoint);
            // The outer index is the grade and the inner one the stage. For example, grade 2 stage
            // 1 is the 2*3+1 = 7th int (0-based) after worldPoint, so the loop order must match on
            // both sides.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    CONVERT_DATA.StreamToInt(ref stream, ref pos, ref stageClearInfo[i][j]);
                }
            }
        }

        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, worldCareerId);
            CONVERT_DATA.IntToStream(ref stream, ref pos, worldPoint);
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    CONVERT_DATA.IntToStream(ref stream, ref pos, stageClearInfo[i][j]);
                }
            }
        }
    }
}
