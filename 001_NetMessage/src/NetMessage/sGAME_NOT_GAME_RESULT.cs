/*
 * Decodes the end-of-game notice for one player. Seven header fields are read first, then a single
 * nested _DATA record parses the player's login id, score, points, MAX_HOLE_COUNT HOLE_SCORE_INFO
 * entries and reward figures from the same running index. _DATA also has a MakeByteStream that
 * writes the same fields in the same order, so the two methods stay paired. The record and its
 * hole array are created once and refilled in place, and decoding exceptions go to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of this player's result at the end of a game: the tournament, the room's outcome,
	/// and the player's score, rank, points, per-hole scores and rewards.
	/// </summary>
	public class sGAME_NOT_GAME_RESULT : AsyncSocketClass
	{
		/// <summary>
		/// Result of the player.
		/// </summary>
		public class _DATA
		{
			public char[] loginId;
			public byte rank;
			public int totalScore;
			public float playPoint;
			public HOLE_SCORE_INFO[] holeScores;
			public int baseGpCompensation;
			public int gambleCompensation;
			public byte bonusExpandCnt;
			public byte bonusxInTime;
			public byte bonusxTimeOut;
			public int pvpTournamentIndex;

			public _DATA()
			{
				loginId = new char[SIZE_DEFINE.MAX_LOGINID_SIZE];
				// Every hole slot gets an object here because both MakeByteStream and
				// ParseByteStream call into all MAX_HOLE_COUNT entries.
				holeScores = new HOLE_SCORE_INFO[SIZE_DEFINE.MAX_HOLE_COUNT];
				for (int i = 0; i < SIZE_DEFINE.MAX_HOLE_COUNT; i++)
					holeScores[i] = new HOLE_SCORE_INFO();
			}

			/// <summary>
			/// Mirrors ParseByteStream field for field; all hole entries are written whether or not
			/// the hole was played.
			/// </summary>
			public void MakeByteStream(ref byte[] stream, ref int pos)
			{
				CONVERT_DATA.CharToStream(ref stream, ref pos, loginId, SIZE_DEFINE.MAX_LOGINID_SIZE);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, rank);
				CONVERT_DATA.IntToStream(ref stream, ref pos, totalScore);
				CONVERT_DATA.FloatToStream(ref stream, ref pos, playPoint);
				for (int i = 0; i < SIZE_DEFINE.MAX_HOLE_COUNT; i++)
					holeScores[i].MakeByteStream(ref stream, ref pos);
				CONVERT_DATA.IntToStream(ref stream, ref pos, baseGpCompensation);
				CONVERT_DATA.IntToStream(ref stream, ref pos, gambleCompensation);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, bonusExpandCnt);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, bonusxInTime);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, bonusxTimeOut);
				CONVERT_DATA.IntToStream(ref stream, ref pos, pvpTournamentIndex);
			}

			/// <summary>
			/// Takes the caller's position so the record can start after the outer header; pos ends
			/// just past pvpTournamentIndex.
			/// </summary>
			public void ParseByteStream(ref byte[] stream, ref int pos)
			{
				CONVERT_DATA.StreamToChar(ref stream, ref pos, ref loginId, SIZE_DEFINE.MAX_LOGINID_SIZE);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rank);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref totalScore);
				CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref playPoint);
				// Every hole slot is read, played or not.
				for (int i = 0; i < SIZE_DEFINE.MAX_HOLE_COUNT; i++)
					holeScores[i].ParseByteStream(ref stream, ref pos);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref baseGpCompensation);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gambleCompensation);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref bonusExpandCnt);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref bonusxInTime);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref bonusxTimeOut);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref pvpTournamentIndex);
			}
		}

		public int tournamentId;
		public int additionalId;
		/// <summary>
		/// count is read with the header, but only one _DATA record follows it in this message.
		/// </summary>
		public byte count;
		public byte result;
		public byte teeIndex;
		public int rewardId;
		public byte membershipExpPercent;
		public _DATA data;

		public sGAME_NOT_GAME_RESULT(AsyncSocketErrorEventHandler handler)
		{
			data = new _DATA();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				// The header order here must match the stream: two ints, three bytes, an int, then
				// a byte before the record.
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref tournamentId);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref additionalId);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref result);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref teeIndex);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardId);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref membershipExpPercent);
				// Read last, after membershipExpPercent, continuing from the same pos.
				data.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				// Header values read before the failure keep their new values; the method does not
				// rethrow.
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23423, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
