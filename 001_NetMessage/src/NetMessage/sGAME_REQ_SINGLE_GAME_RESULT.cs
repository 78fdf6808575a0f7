/*
 * Builds the end-of-round record of a single game and sends it as request 21262. The constructor
 * sizes every array and fills all twelve use-item slots, so the loops in MakeByteStream meet no
 * null entry unless a caller replaces an array. Fields are written in declaration order, then the
 * hole scores, then the hole-in-one flags, then each EXPENDROUNDUSEITEM, which appends itself
 * through the same stream and pos. Any failure is reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Sends the result of a single game round: the game, the shot counts, the record values, the
	/// score of each hole and the use items spent.
	/// </summary>
	public class sGAME_REQ_SINGLE_GAME_RESULT : AsyncSocketClass
	{
		/// <summary>
		/// Allocated with MAX_SINGLE_GAME_KEY_LEN entries, the same count passed when writing it,
		/// so callers fill it in place.
		/// </summary>
		public sbyte[] singleGameKey;
		public int Tournament_Index;
		public byte RoundIdx;
		public byte rank;
		public int powerShotCnt;
		public int perfectShotCnt;
		public int niceShotCnt;
		public int goodShotCnt;
		public int obShotCnt;
		public int unplayableCnt;
		public int fairwayCnt;
		public int onGreenCnt;
		public int approchCnt_1;
		public int approchCnt_3;
		public int approchCnt_5;
		public int chipinCnt;
		public int longPuttingCnt_5;
		public int longPuttingCnt_12;
		public int passHoleCnt;
		public int perfectShotCnt_Double;
		public int niceShotCnt_Double;
		public int goodShotCnt_Double;
		/// <summary>
		/// The only ushort among the counts; in the byte layout it sits between goodShotCnt_Double
		/// and GIR.
		/// </summary>
		public ushort restBall;
		public int GIR;
		public int nearPin;
		public float nearPinDist;
		public int puttingCount;
		public float maxDriveDist;
		public float maxDistanceChipIn;
		public float maxDistancePutting;
		/// <summary>
		/// Sized to MAX_HOLE_COUNT, as is holeInOne; the two are written as separate runs, all
		/// scores and then all flags, not interleaved per hole.
		/// </summary>
		public int[] score;
		public bool[] holeInOne;
		public EXPENDROUNDUSEITEM[] expendRoundUseItem;

		public sGAME_REQ_SINGLE_GAME_RESULT(AsyncSocketErrorEventHandler handler)
		{
			singleGameKey = new sbyte[SIZE_DEFINE.MAX_SINGLE_GAME_KEY_LEN];
			score = new int[SIZE_DEFINE.MAX_HOLE_COUNT];
			holeInOne = new bool[SIZE_DEFINE.MAX_HOLE_COUNT];
			// Each of the twelve slots gets a new EXPENDROUNDUSEITEM so MakeByteStream can call
			// into every one without a null check.
			expendRoundUseItem = new EXPENDROUNDUSEITEM[12];
			for (int i = 0; i < 12; i++)
				expendRoundUseItem[i] = new EXPENDROUNDUSEITEM();
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				// The key goes first; every later write continues from pos where this one leaves
				// it.
				CONVERT_DATA.MultiSByteToStream(ref stream, ref pos, singleGameKey, SIZE_DEFINE.MAX_SINGLE_GAME_KEY_LEN);
				CONVERT_DATA.IntToStream(ref stream, ref pos, Tournament_Index);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, RoundIdx);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, rank);
				CONVERT_DATA.IntToStream(ref stream, ref pos, powerShotCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, perfectShotCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, niceShotCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, goodShotCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, obShotCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, unplayableCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, fairwayCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, onGreenCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, approchCnt_1);
				CONVERT_DATA.IntToStream(ref stream, ref pos, approchCnt_3);
				CONVERT_DATA.IntToStream(ref stream, ref pos, approchCnt_5);
				CONVERT_DATA.IntToStream(ref stream, ref pos, chipinCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, longPuttingCnt_5);
				CONVERT_DATA.IntToStream(ref stream, ref pos, longPuttingCnt_12);
				CONVERT_DATA.IntToStream(ref stream, ref pos, passHoleCnt);
				CONVERT_DATA.IntToStream(ref stream, ref pos, perfectShotCnt_Double);
				CONVERT_DATA.IntToStream(ref stream, ref pos, niceShotCnt_Double);
				CONVERT_DATA.IntToStream(ref stream, ref pos, goodShotCnt_Double);
				// UShortToStream, not IntToStream: restBall's ushort type decides how it is
				// written, so changing the field's type changes the layout.
				CONVERT_DATA.UShortToStream(ref stream, ref pos, restBall);
				CONVERT_DATA.IntToStream(ref stream, ref pos, GIR);
				CONVERT_DATA.IntToStream(ref stream, ref pos, nearPin);
				CONVERT_DATA.FloatToStream(ref stream, ref pos, nearPinDist);
				CONVERT_DATA.IntToStream(ref stream, ref pos, puttingCount);
				CONVERT_DATA.FloatToStream(ref stream, ref pos, maxDriveDist);
				CONVERT_DATA.FloatToStream(ref stream, ref pos, maxDistanceChipIn);
				CONVERT_DATA.FloatToStream(ref stream, ref pos, maxDistancePutting);
				// Every hole slot is sent; holes not played stay 0.
				for (int i = 0; i < SIZE_DEFINE.MAX_HOLE_COUNT; i++)
					CONVERT_DATA.IntToStream(ref stream, ref pos, score[i]);
				// A second pass over the same MAX_HOLE_COUNT slots: with n slots, n scores come
				// first and then n flags.
				for (int i = 0; i < SIZE_DEFINE.MAX_HOLE_COUNT; i++)
					CONVERT_DATA.BoolToStream(ref stream, ref pos, holeInOne[i]);
				// All twelve use item slots are sent.
				for (int i = 0; i < 12; i++)
					expendRoundUseItem[i].MakeByteStream(ref stream, ref pos);

				// pos now covers the whole record, including what each EXPENDROUNDUSEITEM
				// appended.
				if (!client.Send(20000, pos, 21262, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21262, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
