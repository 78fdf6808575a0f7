/*
 * Holds one player's game history in a room and writes or reads it as a fixed block. The block is
 * the player's current state and running totals, then a history count, then one _DATA entry for
 * every hole slot. Both directions walk the same twelve header fields in the same order and then
 * every slot of historyInfo, so the block's size does not depend on historyCount. The constructor
 * fills all slots up front, and ParseByteStream relies on this because it reads into the existing
 * entries.
 */
using System;

namespace NetMessage
{
	/// <summary>
	/// Game history of one player in a room, sent to a player who joins or comes back during the
	/// game: where the player stands on the current hole, the running compensations and best
	/// records, and one entry per hole played.
	/// </summary>
	public class GAMEHISTORY_INFO
	{
		/// <summary>
		/// Result of one hole played.
		/// </summary>
		public class _DATA
		{
			public byte holeIDX;
			public byte holeResult;
			public short score;
			public byte shot;
			public byte isHoleIn;
			public int iAiPlay;
			public bool currHoleWin;
			public int currHoleCompensation;

			/// <summary>
			/// Writes the eight entry fields in exactly the order ParseByteStream reads them back.
			/// </summary>
			public void MakeByteStream(ref byte[] stream, ref int pos)
			{
				CONVERT_DATA.ByteToStream(ref stream, ref pos, holeIDX);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, holeResult);
				CONVERT_DATA.ShortToStream(ref stream, ref pos, score);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, shot);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, isHoleIn);
				CONVERT_DATA.IntToStream(ref stream, ref pos, iAiPlay);
				CONVERT_DATA.BoolToStream(ref stream, ref pos, currHoleWin);
				CONVERT_DATA.IntToStream(ref stream, ref pos, currHoleCompensation);
			}

			public void ParseByteStream(ref byte[] stream, ref int pos)
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeIDX);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeResult);
				CONVERT_DATA.StreamToShort(ref stream, ref pos, ref score);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref shot);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref isHoleIn);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iAiPlay);
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref currHoleWin);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref currHoleCompensation);
			}
		}

		public ushort uniqueId;
		public byte playerStatus;
		public byte shotCount;
		public ushort shotUniqueId;
		/// <summary>
		/// A three-part position, written and read in the order X, Y, Z by both methods.
		/// </summary>
		public float posX;
		public float posY;
		public float posZ;
		public float totalCompensation;
		public float gambleCompensation;
		public uint bestShotTime;
		public float bestHoleDist;
		/// <summary>
		/// A single byte, so it can hold at most 255. The number of slots streamed comes from
		/// SIZE_DEFINE.MAX_HOLE_COUNT, not from this value.
		/// </summary>
		public byte historyCount;
		public _DATA[] historyInfo;

		public GAMEHISTORY_INFO()
		{
			// Every slot gets an empty entry so both stream loops can call into it; a null slot
			// would throw there.
			historyInfo = new _DATA[SIZE_DEFINE.MAX_HOLE_COUNT];
			for (int i = 0; i < SIZE_DEFINE.MAX_HOLE_COUNT; i++)
				historyInfo[i] = new _DATA();
		}

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			// Header fields go first, in the order ParseByteStream expects, and the hole entries
			// come only after historyCount.
			CONVERT_DATA.UShortToStream(ref stream, ref pos, uniqueId);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, playerStatus);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, shotCount);
			CONVERT_DATA.UShortToStream(ref stream, ref pos, shotUniqueId);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, posX);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, posY);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, posZ);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, totalCompensation);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, gambleCompensation);
			CONVERT_DATA.UIntToStream(ref stream, ref pos, bestShotTime);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, bestHoleDist);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, historyCount);
			// Every hole slot is sent; historyCount tells how many hold a result.
			for (int i = 0; i < SIZE_DEFINE.MAX_HOLE_COUNT; i++)
				historyInfo[i].MakeByteStream(ref stream, ref pos);
		}

		/// <summary>
		/// Reads the header, then every hole slot whatever historyCount says. With historyCount 3,
		/// slots 3 and up are still read and hold whatever the sender wrote there, so only the
		/// first historyCount entries carry results.
		/// </summary>
		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref playerStatus);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref shotCount);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref shotUniqueId);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref posX);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref posY);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref posZ);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref totalCompensation);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref gambleCompensation);
			CONVERT_DATA.StreamToUInt(ref stream, ref pos, ref bestShotTime);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref bestHoleDist);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref historyCount);
			for (int i = 0; i < SIZE_DEFINE.MAX_HOLE_COUNT; i++)
				historyInfo[i].ParseByteStream(ref stream, ref pos);
		}
	}
}
