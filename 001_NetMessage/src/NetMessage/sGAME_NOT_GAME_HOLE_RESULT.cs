/*
 * Decodes the hole results notice: a count byte, then one nested _DATA record for each of
 * MAX_PLAYERS slots, all read from one running index. _DATA carries a player's login id and hole
 * figures and has matching MakeByteStream and ParseByteStream methods that take the caller's
 * stream and position, so records can be written or read inside a larger buffer. The outer array
 * and its records are created once and overwritten in place on each parse, and any decoding
 * exception goes to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of the results of the hole just finished, one entry per player in the room.
	/// </summary>
	public class sGAME_NOT_GAME_HOLE_RESULT : AsyncSocketClass
	{
		/// <summary>
		/// Result of one player on the hole.
		/// </summary>
		public class _DATA
		{
			public char[] loginId;
			public byte holeResult;
			public short score;
			public byte shot;
			public float totalCompensation;
			public byte isHoleIn;
			public int iAiPlay;
			public bool currHoleWin;
			public int currHoleCompensation;

			public _DATA()
			{
				loginId = new char[SIZE_DEFINE.MAX_LOGINID_SIZE];
			}

			/// <summary>
			/// Writes the fields in exactly the order and widths ParseByteStream reads them;
			/// changing one method without the other breaks the pairing.
			/// </summary>
			public void MakeByteStream(ref byte[] stream, ref int pos)
			{
				CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, SIZE_DEFINE.MAX_LOGINID_SIZE);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, holeResult);
				CONVERT_DATA.ShortToStream(ref stream, ref pos, score);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, shot);
				CONVERT_DATA.FloatToStream(ref stream, ref pos, totalCompensation);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, isHoleIn);
				CONVERT_DATA.IntToStream(ref stream, ref pos, iAiPlay);
				CONVERT_DATA.BoolToStream(ref stream, ref pos, currHoleWin);
				CONVERT_DATA.IntToStream(ref stream, ref pos, currHoleCompensation);
			}

			/// <summary>
			/// Reads exactly MAX_LOGINID_SIZE chars into the buffer allocated in the constructor,
			/// then the remaining fields, leaving pos just past this record for the next one.
			/// </summary>
			public void ParseByteStream(ref byte[] stream, ref int pos)
			{
				CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, SIZE_DEFINE.MAX_LOGINID_SIZE);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeResult);
				CONVERT_DATA.StreamToShort(ref stream, ref pos, ref score);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref shot);
				CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref totalCompensation);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref isHoleIn);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref iAiPlay);
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref currHoleWin);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref currHoleCompensation);
			}
		}

		public byte count;
		public _DATA[] data;

		public sGAME_NOT_GAME_HOLE_RESULT(AsyncSocketErrorEventHandler handler)
		{
			// One record per possible player, each pre-built so the parse loop can fill it.
			data = new _DATA[SIZE_DEFINE.MAX_PLAYERS];
			for (int i = 0; i < SIZE_DEFINE.MAX_PLAYERS; i++)
				data[i] = new _DATA();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				// count is stored alone; the loop below does not depend on it.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
				// Every player slot is read; count tells how many hold a result.
				for (int i = 0; i < SIZE_DEFINE.MAX_PLAYERS; i++)
					data[i].ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23434, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
