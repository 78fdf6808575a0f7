/*
 * Defines the room, player, shot, chat, quest and single-game records that travel as byte buffers,
 * with the methods that write each record into a buffer or fill it from one. Every ParseByteStream
 * and MakeByteStream walks its fields in a fixed order through CONVERT_DATA, passing the same
 * buffer and a position by ref, so the order of the calls is the wire layout. Where a class has
 * both methods, they must list the same fields in the same order. Nested records (sGAME_SKILL
 * inside the shot types, the equipment records inside JOIN_INFO) are handled in the middle of
 * their owner's sequence on the same position. Arrays are allocated in constructors to the lengths
 * the parsers fill, and ROOM_INFO can also be built from a ROOM_INFO_V2 through an implicit
 * conversion.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace NetMessage
{
    /// <summary>
    /// Room settings. Only the fourteen fields from tournamentId through teePosition come off the
    /// wire, read by ParseByteStream. The rest are set in code or by the conversion from
    /// ROOM_INFO_V2.
    /// </summary>
    public class ROOM_INFO
    {
	    /// <summary>
	    /// Two-byte unsigned id here, while SINGLEGAMEINFO reads its tournamentId as an int.
	    /// </summary>
	    public ushort tournamentId;
	    public byte roundIdx;
	    public short index;
	    public int presetId;
	    /// <summary>
	    /// For a room made from ROOM_INFO_V2 this holds the same value as gameMode.
	    /// </summary>
	    public byte mode;
	    /// <summary>
	    /// For a room made from ROOM_INFO_V2 this holds the same value as courseId.
	    /// </summary>
	    public byte courseIndex;
	    public byte maxJoinerCount;
	    public byte startHoleIndex;
	    public byte holeCount;
	    public byte limitTime;
        public byte observerType;
        public byte minLevel;
        public byte maxLevel;
        /// <summary>
        /// Last wire field; for a room made from ROOM_INFO_V2 it equals teeId.
        /// </summary>
        public byte teePosition;
        // The room's own settings (a friendly room may play without items or skills); not on the wire.
        public bool itemUse = true;
        public bool skillUse = true;
        // The friendly/custom room settings (ROOM_INFO_V2) a room keeps when it came from those
        // answers; not on the wire of this struct.
        public int roomId;
        public byte courseId;
        public byte gameMode;
        public byte teeId;
        public byte distanceId;
        public bool observe;
        public bool publicRoom;
        /// <summary>
        /// Starts as a fresh DBTIMESTAMP so readers of a room that never got one don't find null;
        /// the conversion replaces it with the source's value.
        /// </summary>
        public DBTIMESTAMP roomCreateTime = new DBTIMESTAMP();
        public byte roomState;
        public bool blindCourse;
        /// <summary>
        /// Second name for roomCreateTime: reading or setting either name works on the same field.
        /// </summary>
        public DBTIMESTAMP roomCreatTime { get { return roomCreateTime; } set { roomCreateTime = value; } }

        /// <summary>
        /// A friendly or custom room's info (ROOM_INFO_V2) as the room info the rooms keep: its
        /// settings, and its course, mode and tee also in the fields the single rooms read.
        /// </summary>
        public static implicit operator ROOM_INFO(ROOM_INFO_V2 v)
        {
            // A null ROOM_INFO_V2 converts to null rather than throwing, so an assignment such as
            // ROOM_INFO r = v2 with v2 null simply gives a null r.
            if (v == null)
                return null;
            // Course, mode and tee are copied twice, once into the single-room fields and once
            // into the V2 fields. For example, courseId 3 sets both courseIndex and courseId to 3,
            // and teeId 2 sets both teePosition and teeId to 2. roundIdx, index, observerType,
            // minLevel and maxLevel are not assigned and stay 0. itemUse and skillUse take the
            // source's values, which replaces their default of true.
            return new ROOM_INFO
            {
                tournamentId = v.tournamentId, presetId = v.presetId, startHoleIndex = v.startHoleIndex,
                holeCount = v.holeCount, limitTime = v.limitTime, maxJoinerCount = v.maxJoinerCount,
                mode = v.gameMode, courseIndex = v.courseId, teePosition = v.teeId,
                roomId = v.roomId, courseId = v.courseId, gameMode = v.gameMode, teeId = v.teeId,
                distanceId = v.distanceId, itemUse = v.itemUse, skillUse = v.skillUse, observe = v.observe,
                publicRoom = v.publicRoom, roomCreateTime = v.roomCreateTime, roomState = v.roomState,
                blindCourse = v.blindCourse,
            };
        }

        /// <summary>
        /// Reads the wire fields in declaration order from stream at pos. The V2 fields, itemUse
        /// and skillUse are left untouched, so a room that has already been converted keeps them
        /// after a reparse. Reordering these calls changes which bytes land in which field.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref tournamentId);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref roundIdx);
			CONVERT_DATA.StreamToShort(ref stream, ref pos, ref index);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref presetId);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref mode);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref courseIndex);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref maxJoinerCount);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref startHoleIndex);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeCount);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref limitTime);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref observerType);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref minLevel);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref maxLevel);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref teePosition);
        }
    }

    /// <summary>
    /// One player's entry in a room: identity, stats, appearance, equipment and flags, filled only
    /// by ParseByteStream. Its arrays and nested records must already exist, because the parser
    /// writes into them rather than allocating.
    /// </summary>
    public class JOIN_INFO
    {
	    /// <summary>
	    /// Read first, ahead of uniqueId, as an eight-byte value.
	    /// </summary>
	    public long	hubUniqueId;
	    public ushort uniqueId;
	    public byte playerIndex;
	    /// <summary>
	    /// Fixed 32-char buffer; the parser always fills all 32 places, whatever the name's length.
	    /// </summary>
	    public char[] loginId;
	    public byte charType;
	    public byte grade;
	    public byte level;
	    /// <summary>
	    /// Four entries, read one by one in index order.
	    /// </summary>
	    public short[] ability;
	    /// <summary>
	    /// Four entries indexed by equipmentindex: Face is 0, Hair 1, Skin 2 and Hair_Skin 3.
	    /// </summary>
	    public short[] baseBody;
	    public float handicap;
	    public byte	ready;
	    public byte roomMaster;
	    public byte team;
        public CLUB_EQUIP_INFO clubs;
        /// <summary>
        /// Five records parsed in index order; every element must be non-null before parsing.
        /// </summary>
        public FASHION_EQUIP_INFO[] fashions;
        public GOLFBAG_EQUIP_INFO golfbags;
        public ushort ballItemId;
        public ushort pinItemId;
        public byte teePos;
        public byte designation;
        /// <summary>
        /// Read with StreamToBool, unlike ready, roomMaster and team, which are kept as bytes.
        /// </summary>
        public bool aiPlayer;
        public int setId;
        public int ladderPoint;
        public int membershipId;
        public int iconId;
        /// <summary>
        /// Last field on the wire, after the four other ints.
        /// </summary>
        public int networkStatusMs;

        // Slots of baseBody.
        public enum equipmentindex { Face, Hair, Skin, Hair_Skin }

        /// <summary>
        /// Allocates every array and nested record at the sizes ParseByteStream walks: 32 chars, 4
        /// and 4 shorts, and 5 fashion records. Replacing one of them with a shorter array makes
        /// the parse loops index past its end.
        /// </summary>
        public JOIN_INFO()
        {
			// The Array.Clear calls below zero the same ranges the allocations cover: 32 chars,
			// then 4 shorts each.
			loginId= new char[32];
			ability = new short[4];
			baseBody = new short[4];
            clubs = new CLUB_EQUIP_INFO();
            // The array alone holds nulls, so the loop below creates one record per slot.
            fashions = new FASHION_EQUIP_INFO[5];
            for (int i = 0; i < 5; i++)
            {
                fashions[i] = new FASHION_EQUIP_INFO();
            }
            golfbags = new GOLFBAG_EQUIP_INFO();
			Array.Clear( loginId, 0, 32 );
			Array.Clear( ability, 0, 4 );
			Array.Clear( baseBody, 0, 4 );
        }

		/// <summary>
		/// Reads every field in wire order, from hubUniqueId to networkStatusMs, into the objects
		/// the constructor built. The position left in pos points just past this player, which lets
		/// a caller read the next record at once.
		/// </summary>
		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToLong(ref stream, ref pos, ref hubUniqueId);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref playerIndex);
			// Always consumes exactly 32 characters, matching the loginId allocation.
			CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref charType);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);

		    // Four ability values come first, then four baseBody values; the two loops must not be
		    // merged or swapped.
		    for (int i = 0; i < 4; i++)
		    {
		        CONVERT_DATA.StreamToShort(ref stream, ref pos, ref ability[i]);
		    }
            for (int i = 0; i < 4; i++)
            {
                CONVERT_DATA.StreamToShort(ref stream, ref pos, ref baseBody[i]);
            }
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref handicap);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ready);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref roomMaster);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref team);
            // Equipment sits between team and ballItemId: clubs, then the five fashion records,
            // then golfbags, all on the same position.
            clubs.ParseByteStream(ref stream, ref pos);
            for (int i = 0; i < 5; i++)
            {
                fashions[i].ParseByteStream(ref stream, ref pos);
            }
            golfbags.ParseByteStream(ref stream, ref pos);
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref ballItemId);
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref pinItemId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref teePos);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref designation);
            CONVERT_DATA.StreamToBool(ref stream, ref pos, ref aiPlayer);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref setId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref ladderPoint);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref membershipId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iconId);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref networkStatusMs);
        }
    }

    /// <summary>
    /// Score of one hole. Its write and read order is an int followed by a signed byte, so score
    /// covers -128 to 127.
    /// </summary>
    public class HOLE_SCORE_INFO
    {
	    public int iAiPlay;
	    public sbyte score;

        public HOLE_SCORE_INFO()
        {
        }

        /// <summary>
        /// Writes iAiPlay then score; ParseByteStream below must keep this same order.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, iAiPlay);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, score);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iAiPlay);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref score);
        }
    }

    /// <summary>
    /// Skill used in a shot: a two-byte id and a level. It is embedded at the end of every shot
    /// record.
    /// </summary>
    public class sGAME_SKILL
    {
	    public ushort skillId;
	    public byte level;

        public sGAME_SKILL()
        {
        }

        /// <summary>
        /// Writes skillId then level; ParseByteStream reads them back in the same order.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.UShortToStream(ref stream, ref pos, skillId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, level);
        }

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref skillId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
        }
    }

    /// <summary>
    /// Full shot record. The fields are grouped as camera, gauge floats, gauge signed bytes, stroke
    /// floats, type bytes, then three double triples: start position, result and destination. After
    /// that come the club, the score and the skill.
    /// </summary>
    public class SHOT_INFO
    {
	    public int camset;
	    public float gaugeTothitdist;
	    public float gaugeAccuracy;
	    public float gaugeTopspin;
	    public float gaugeSidespin;

	    public sbyte gaugePowerPercent;
	    public sbyte gaugeTransmission;
	    public sbyte gaugeCatchzoneType;
	    public sbyte autoshot;

	    public float strokeAddedXZangle;
	    public float strokeAddedYangle;
	    public float distance;
	    public float ballspeed;
	    public float remainDistance;

	    public sbyte shotType;
	    public sbyte startAreaType;
	    public sbyte endAreaType;
	    /// <summary>
	    /// Still written and read, so it keeps its place in the layout even though nothing else
	    /// here uses it.
	    /// </summary>
	    public sbyte reserver1;

	    public double ballposx;
	    public double ballposy;
	    public double ballposz;

	    public double ballresultx;
	    public double ballresulty;
	    public double ballresultz;

	    public double balldstx;
	    public double balldsty;
	    public double balldstz;

	    public sbyte clubType;

	    public Int16 totalScore;
	    /// <summary>
	    /// Byte flag, not bool, so it is written with ByteToStream.
	    /// </summary>
	    public byte skillUse;	// 0 : false, 1 : true
	    public sGAME_SKILL skillInfo;

        /// <summary>
        /// skillInfo is created here because both stream methods call into it directly.
        /// </summary>
        public SHOT_INFO()
        {
            skillInfo = new sGAME_SKILL();
        }

        /// <summary>
        /// Writes all fields in declaration order and finishes with the nested skill. Any field
        /// added here must also be added at the same place in ParseByteStream.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, this.camset);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.gaugeTothitdist);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.gaugeAccuracy);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.gaugeTopspin);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.gaugeSidespin);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugePowerPercent);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugeTransmission);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugeCatchzoneType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.autoshot);

            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.strokeAddedXZangle);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.strokeAddedYangle);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.distance);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.ballspeed);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.remainDistance);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.shotType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.startAreaType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.endAreaType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.reserver1);

            // Start position, result position and destination position follow, as x, y and z
            // triples of doubles.
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposy);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposz);

            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresultx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresulty);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresultz);

            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.balldstx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.balldsty);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.balldstz);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.clubType);

            CONVERT_DATA.ShortToStream(ref stream, ref pos, this.totalScore);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.skillUse);
            // The nested skill goes last, so it continues from the position left by skillUse.
            this.skillInfo.MakeByteStream(ref stream, ref pos);
        }

        /// <summary>
        /// Mirror of MakeByteStream: the same calls in the same order, reading into the same
        /// fields.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.camset);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.gaugeTothitdist);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.gaugeAccuracy);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.gaugeTopspin);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.gaugeSidespin);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugePowerPercent);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugeTransmission);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugeCatchzoneType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.autoshot);

            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.strokeAddedXZangle);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.strokeAddedYangle);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.distance);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.ballspeed);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.remainDistance);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.shotType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.startAreaType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.endAreaType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.reserver1);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposy);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposz);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresultx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresulty);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresultz);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.balldstx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.balldsty);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.balldstz);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.clubType);

            CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.totalScore);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.skillUse);
            this.skillInfo.ParseByteStream(ref stream, ref pos);
        }
    }

    /// <summary>
    /// Shot record without distance, remainDistance, endAreaType and the ballresult triple.
    /// Otherwise it keeps SHOT_INFO's order, so its layout is shorter and differs after ballspeed.
    /// </summary>
    public class SHOT_INFO1
    {
	    public int camset;
	    public float gaugeTothitdist;
	    public float gaugeAccuracy;
	    public float gaugeTopspin;
	    public float gaugeSidespin;

	    public sbyte gaugePowerPercent;
	    public sbyte gaugeTransmission;
	    public sbyte gaugeCatchzoneType;
	    public sbyte autoshot;

	    public float strokeAddedXZangle;
	    public float strokeAddedYangle;
	    /// <summary>
	    /// ballspeed directly follows strokeAddedYangle here; SHOT_INFO has distance between them.
	    /// </summary>
	    public float ballspeed;

	    public sbyte shotType;
	    public sbyte startAreaType;
	    /// <summary>
	    /// Only three type bytes: endAreaType is absent, so reserver1 follows startAreaType.
	    /// </summary>
	    public sbyte reserver1;

	    public double ballposx;
	    public double ballposy;
	    public double ballposz;

	    /// <summary>
	    /// Destination follows the start position directly, with no result triple in between.
	    /// </summary>
	    public double balldstx;
	    public double balldsty;
	    public double balldstz;

	    public sbyte clubType;

	    public Int16 totalScore;
	    public byte skillUse;	// 0 : false, 1 : true
	    public sGAME_SKILL skillInfo;

        public SHOT_INFO1()
        {
            skillInfo = new sGAME_SKILL();
        }

        /// <summary>
        /// Writes the reduced field set in declaration order, ending with the nested skill.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, this.camset);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.gaugeTothitdist);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.gaugeAccuracy);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.gaugeTopspin);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.gaugeSidespin);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugePowerPercent);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugeTransmission);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugeCatchzoneType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.autoshot);

            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.strokeAddedXZangle);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.strokeAddedYangle);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.ballspeed);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.shotType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.startAreaType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.reserver1);

            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposy);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposz);

            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.balldstx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.balldsty);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.balldstz);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.clubType);

            CONVERT_DATA.ShortToStream(ref stream, ref pos, this.totalScore);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.skillUse);
            this.skillInfo.MakeByteStream(ref stream, ref pos);
        }

        /// <summary>
        /// Reads exactly what MakeByteStream writes, in the same order.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.camset);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.gaugeTothitdist);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.gaugeAccuracy);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.gaugeTopspin);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.gaugeSidespin);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugePowerPercent);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugeTransmission);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugeCatchzoneType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.autoshot);

            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.strokeAddedXZangle);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.strokeAddedYangle);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.ballspeed);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.shotType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.startAreaType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.reserver1);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposy);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposz);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.balldstx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.balldsty);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.balldstz);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.clubType);

            CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.totalScore);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.skillUse);
            this.skillInfo.ParseByteStream(ref stream, ref pos);
        }
    }

    /// <summary>
    /// Shot result record. It drops the camera, the gauge floats, gaugeTransmission, the stroke
    /// angles, ballspeed, reserver1 and the destination triple. It keeps distance, remainDistance,
    /// endAreaType and the result triple.
    /// </summary>
    public class SHOT_INFO2
    {
	    public sbyte gaugePowerPercent;
	    public sbyte gaugeCatchzoneType;
	    public sbyte autoshot;

	    public float distance;
	    public float remainDistance;

	    public sbyte shotType;
	    public sbyte startAreaType;
	    public sbyte endAreaType;

	    public double ballposx;
	    public double ballposy;
	    public double ballposz;

	    public double ballresultx;
	    public double ballresulty;
	    public double ballresultz;

	    public sbyte clubType;

	    public Int16 totalScore;
	    public byte skillUse;	// 0 : false, 1 : true
	    public sGAME_SKILL skillInfo;

        /// <summary>
        /// skillInfo must exist before either stream method runs; SHOT_INFO_EX relies on this
        /// constructor as well.
        /// </summary>
        public SHOT_INFO2()
        {
            skillInfo = new sGAME_SKILL();
        }

        /// <summary>
        /// Three gauge bytes, two distance floats, three type bytes, the start and result triples,
        /// then club, score, skill flag and the nested skill.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugePowerPercent);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugeCatchzoneType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.autoshot);

            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.distance);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.remainDistance);
			
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.shotType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.startAreaType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.endAreaType);

            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposy);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposz);
			
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresultx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresulty);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresultz);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.clubType);

            CONVERT_DATA.ShortToStream(ref stream, ref pos, this.totalScore);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.skillUse);
            this.skillInfo.MakeByteStream(ref stream, ref pos);
        }

        /// <summary>
        /// Reads back the layout MakeByteStream writes, field for field.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugePowerPercent);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugeCatchzoneType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.autoshot);

            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.distance);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.remainDistance);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.shotType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.startAreaType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.endAreaType);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposy);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposz);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresultx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresulty);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresultz);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.clubType);

            CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.totalScore);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.skillUse);
            this.skillInfo.ParseByteStream(ref stream, ref pos);
        }
    }

    /// <summary>
    /// SHOT_INFO2 plus a ten-point flight curve with timings and three trailing fields. Its stream
    /// methods repeat the base sequence and then append the extra data. The base methods are not
    /// virtual, so a call through a SHOT_INFO2 reference runs the base version and handles none of
    /// the extra fields.
    /// </summary>
    public class SHOT_INFO_EX : SHOT_INFO2
    {
	    /// <summary>
	    /// Ten points of three floats each, indexed [point, axis].
	    /// </summary>
	    public float[,] fshotbezier;
	    /// <summary>
	    /// One time value per curve point, ten in all.
	    /// </summary>
	    public int[] lshotbeziertime;
	    public sbyte ccharanimationid;
	    public byte passHole;
	    public float driverDistance;

        /// <summary>
        /// The base constructor runs first and creates skillInfo; this one allocates the curve
        /// arrays at the sizes the loops walk.
        /// </summary>
        public SHOT_INFO_EX()
	    {
		    fshotbezier = new float[10, 3];
            lshotbeziertime = new int[10];
            // For a two-dimensional array, Array.Clear counts elements across both dimensions, so
            // 30 covers all 10 by 3 floats.
            Array.Clear(fshotbezier, 0, 30);
            Array.Clear(lshotbeziertime, 0, 10);
	    }

        /// <summary>
        /// Writes the same sequence as SHOT_INFO2.MakeByteStream, then the curve, the times,
        /// ccharanimationid, passHole and driverDistance.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            int i = 0;
            int j = 0;
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugePowerPercent);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.gaugeCatchzoneType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.autoshot);

            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.distance);
            CONVERT_DATA.FloatToStream(ref stream, ref pos, this.remainDistance);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.shotType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.startAreaType);
            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.endAreaType);

            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposy);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballposz);

            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresultx);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresulty);
            CONVERT_DATA.DoubleToStream(ref stream, ref pos, this.ballresultz);

            CONVERT_DATA.SByteToStream(ref stream, ref pos, this.clubType);

            CONVERT_DATA.ShortToStream(ref stream, ref pos, this.totalScore);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.skillUse);
            this.skillInfo.MakeByteStream(ref stream, ref pos);
            // Row by row: [0,0], [0,1], [0,2], [1,0] and so on up to [9,2], which is 30 floats.
            i = 0;
            while (i < 10)
            {
                j = 0;
                while (j < 3)
                {
                    CONVERT_DATA.FloatToStream(ref stream, ref pos, this.fshotbezier[i, j]);
                    j++;
                }
                i++;
            }
		    // The ten times follow all 30 curve floats rather than being interleaved with them.
		    i = 0;
		    while (i < 10)
		    {
                CONVERT_DATA.IntToStream(ref stream, ref pos, this.lshotbeziertime[i]);
			    i++;
		    }
		    // Three trailing fields after the arrays; their order is part of the layout.
		    CONVERT_DATA.SByteToStream(ref stream, ref pos, this.ccharanimationid);
		    CONVERT_DATA.ByteToStream(ref stream, ref pos, this.passHole);
		    CONVERT_DATA.FloatToStream(ref stream, ref pos, this.driverDistance);
        }

        /// <summary>
        /// Reads the base SHOT_INFO2 fields in base order, then the 30 curve floats row by row, the
        /// ten times, and the three trailing fields. This mirrors MakeByteStream.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            int i = 0;
            int j = 0;
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugePowerPercent);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.gaugeCatchzoneType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.autoshot);

            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.distance);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.remainDistance);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.shotType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.startAreaType);
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.endAreaType);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposy);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballposz);

            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresultx);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresulty);
            CONVERT_DATA.StreamToDouble(ref stream, ref pos, ref this.ballresultz);

            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.clubType);

            CONVERT_DATA.StreamToShort(ref stream, ref pos, ref this.totalScore);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.skillUse);
            this.skillInfo.ParseByteStream(ref stream, ref pos);
            // Same row-major order as the writer, so the value written from [i, j] lands back in
            // [i, j].
            i = 0;
            while (i < 10)
            {
                j = 0;
                while (j < 3)
                {
                    CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.fshotbezier[i, j]);
                    j++;
                }
                i++;
            }
            i = 0;
            while (i < 10)
            {
                CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.lshotbeziertime[i]);
                i++;
            }
            CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref this.ccharanimationid);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.passHole);
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref this.driverDistance);
        }
    }

    /// <summary>
    /// A compensation entry, filled only by ParseByteStream: a type byte, two ints, then one
    /// four-byte record value.
    /// </summary>
    public class COMPENSATION
    {
	    public byte type;		// enum_Protocol_SMALL::type : OB, 기권, 보상(DOUBLE PATT, 노홀컵)
	    public int compensation;	// 보상포인트
	    public int uniqueId;		// 누구에게서 선물포인트를 얻었는지

	    /// <summary>
	    /// Explicit layout puts dist, time and value at offset 0, so they share the same four
	    /// bytes. Setting one changes what the others read.
	    /// </summary>
	    [StructLayout(LayoutKind.Explicit)]
	    public struct uRECORD
	    {
            [FieldOffset(0)]
		    public float	dist;
            [FieldOffset(0)]
		    public int		time;
            [FieldOffset(0)]
		    public int	value;
	    }
	    /// <summary>
	    /// Holds one four-byte value, viewed as a float or as an int depending on which member is
	    /// read.
	    /// </summary>
	    public uRECORD record;

        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref type);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref compensation);
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref uniqueId);
            // Reads the record through its float member. time and value then see the same bits
            // reinterpreted as an int, not a converted number.
            CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref record.dist);
        }
    }

    /// <summary>
    /// Reduced player entry: uniqueId, a 32-char loginId, and charType, grade and level. These are
    /// in the same relative order as in JOIN_INFO, without hubUniqueId and playerIndex.
    /// </summary>
    public class WAITPLAYERJOIN_INFO
    {
	    public ushort uniqueId;
	    public char[] loginId;
	    public byte charType;
	    public byte grade;
	    public byte level;

        /// <summary>
        /// loginId must exist at 32 chars before parsing, because StreamToChar fills it in place.
        /// </summary>
        public WAITPLAYERJOIN_INFO()
        {
			loginId = new char[32];
			Array.Clear(loginId, 0, 32);
        }

        /// <summary>
        /// Reads the five fields in declaration order and always consumes all 32 loginId chars.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
            CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, 32);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref charType);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref grade);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
        }
    }

    /// <summary>
    /// Outgoing chat line with only a writer. Each text goes out as its length byte followed by a
    /// full fixed-size buffer.
    /// </summary>
    public class CHAT_INFO
    {
	    public byte	chatType;
	    public byte	sound;
	    /// <summary>
	    /// One byte, so it can state 0 to 255.
	    /// </summary>
	    public byte nicknameLength;
	    public char[] nickname;
	    public byte chatLength;
	    public char[] chat;

        /// <summary>
        /// Sizes here, 30 and 512, must match the counts in MakeByteStream, which always writes
        /// whole buffers.
        /// </summary>
        public CHAT_INFO()
        {
			nickname = new char[30];
			chat = new char[512];
			Array.Clear(nickname, 0, 30);
			Array.Clear(chat, 0, 512);
        }

        /// <summary>
        /// Writes type, sound, then each length byte ahead of its buffer. All 30 nickname and 512
        /// chat chars go out whatever the lengths say, so unused places carry whatever the arrays
        /// hold, which is zero after construction.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.chatType);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.sound);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.nicknameLength);
            CONVERT_DATA.CharToStream(ref stream, ref pos, this.nickname, 30);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.chatLength);
            CONVERT_DATA.CharToStream(ref stream, ref pos, this.chat, 512);
        }
    }

    /// <summary>
    /// List of 125 signed bytes filled from the wire in one call.
    /// </summary>
    public class QUEST_INFO
    {
	    public sbyte[] completedList;

        public QUEST_INFO()
        {
			completedList = new sbyte[125];
			Array.Clear(completedList, 0, 125);
        }

        /// <summary>
        /// Always reads exactly 125 values into the existing array.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToMultiSByte(ref stream, ref pos, ref this.completedList, 125);
        }
    }

    /// <summary>
    /// Single-game session info with a 64-entry key, both read from and written to the wire in the
    /// same order.
    /// </summary>
    public class SINGLEGAMEINFO
    {
	    /// <summary>
	    /// Four-byte int here, unlike the two-byte tournamentId in ROOM_INFO.
	    /// </summary>
	    public int tournamentId;
	    public byte roundIdx;
	    public sbyte[] singleGameKey;
	    public bool gameFinished;

        /// <summary>
        /// The key array must hold 64 entries, the count both stream methods use.
        /// </summary>
        public SINGLEGAMEINFO()
        {
			singleGameKey = new sbyte[64];
			Array.Clear(singleGameKey, 0, 64);
        }

        /// <summary>
        /// Reads tournamentId, roundIdx, the 64 key entries and the finished flag, in that order.
        /// </summary>
        public void ParseByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.tournamentId);
            CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.roundIdx);
            CONVERT_DATA.StreamToMultiSByte(ref stream, ref pos, ref this.singleGameKey, 64);
            CONVERT_DATA.StreamToBool(ref stream, ref pos, ref this.gameFinished);
        }

        /// <summary>
        /// Writes the same four items in the same order as ParseByteStream, so a record written
        /// here can be parsed back unchanged.
        /// </summary>
        public void MakeByteStream(ref byte[] stream, ref int pos)
        {
            CONVERT_DATA.IntToStream(ref stream, ref pos, this.tournamentId);
            CONVERT_DATA.ByteToStream(ref stream, ref pos, this.roundIdx);
            CONVERT_DATA.MultiSByteToStream(ref stream, ref pos, this.singleGameKey, 64);
            CONVERT_DATA.BoolToStream(ref stream, ref pos, this.gameFinished);
        }
    }
}
