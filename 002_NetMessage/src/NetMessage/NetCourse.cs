/*
 * Reads and writes friendly-match room settings to and from a byte array, moving a shared position
 * index forward as each field is handled. FRIENDLY_ROOM_INFO can both write and read its fields,
 * in a fixed order set by the CONVERT_DATA helpers. FRIENDLY_ROOM_INFO_EX reads that same base
 * block and then extra room fields, ending with a nested timestamp.
 */
using System;
using UnityEngine;

namespace NetMessage
{
    /// <summary>
    ///    친선전으로 넘어오는 방 정보 체계
    /// </summary>
    public class FRIENDLY_ROOM_INFO
    {
        public UInt16 tournamentId;
        public Byte courseId;
        public Byte gameMode;
        public Byte holeCount;
        public Byte teeId;
        public Byte distanceId;
        public bool ItemUse;
        public bool SkillUse;

        public FRIENDLY_ROOM_INFO()
        {

        }

        /// <summary>
        /// Writes the eight fields at pos in declaration order, each call advancing pos;
        /// ParseByteStream reads them in the same order, so a field added or moved here must change
        /// there too.
        /// </summary>
        public void MakeByteStream(ref Byte[] stream, ref int pos)
        {
            CONVERT_DATA.UShortToStream(ref stream, ref pos, tournamentId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, courseId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, gameMode);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, holeCount);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, teeId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, distanceId);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, ItemUse);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, SkillUse);
        }

        /// <summary>
        /// Reads the fields back from pos in the order MakeByteStream wrote them, leaving pos after
        /// the last one so the caller can go on reading.
        /// </summary>
        public void ParseByteStream(ref Byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref tournamentId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref courseId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref gameMode);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeCount);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref teeId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref distanceId);
            CONVERT_DATA.StreamToBool(ref stream, ref pos, ref ItemUse);
            CONVERT_DATA.StreamToBool(ref stream, ref pos, ref SkillUse);
        }
    }

    /// <summary>
    ///    FRIENDLY_ROOM_INFO 확장 버전
    /// </summary>
    public class FRIENDLY_ROOM_INFO_EX : FRIENDLY_ROOM_INFO
    {
         public int roomId;
         public int presetId;
         public Byte startHoleIndex;
         public Byte limitTime;
         public Byte maxJoinerCount;
         public DBTIMESTAMP roomCreateTime;

         public FRIENDLY_ROOM_INFO_EX()
        {
            // Created up front because ParseByteStream parses into this object, not into a new
            // one.
            roomCreateTime = new DBTIMESTAMP();
        }

        /// <summary>
        /// This hides the base method rather than overriding it, so a call through a
        /// FRIENDLY_ROOM_INFO reference reads only the base fields.
        /// </summary>
        public void ParseByteStream(ref Byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref tournamentId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref courseId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref gameMode);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeCount);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref teeId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref distanceId);
            CONVERT_DATA.StreamToBool(ref stream, ref pos, ref ItemUse);
            CONVERT_DATA.StreamToBool(ref stream, ref pos, ref SkillUse);

            // The extra fields come after the full base block, so the stream must carry the base
            // layout first.
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref roomId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref presetId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref startHoleIndex);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref limitTime);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref maxJoinerCount);
            roomCreateTime.ParseByteStream(ref stream, ref pos);
        }
    }
}
