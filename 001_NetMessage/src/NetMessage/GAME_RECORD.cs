/*
 * Holds personal totals, six integer counts followed by three float distances, and writes or reads
 * them in that order. The stream has no markers, so MakeByteStream and ParseByteStream must list
 * the nine fields identically.
 */
using System;

namespace NetMessage
{
	/// <summary>
	/// Personal record totals: shots, perfect shots, hole-in-ones, albatrosses, eagles, birdies and the
	/// longest drive, putt and chip-in.
	/// </summary>
	public class GAME_RECORD
	{
		public int shot;
		public int perfectShot;
		public int holeinOneCount;
		public int albatrossCount;
		public int eagleCount;
		public int birdieCount;
		/// <summary>
		/// The floats start here; in both methods they follow all six counts, with the drive first,
		/// then the putt, then the chip-in.
		/// </summary>
		public float maxDriveDist;
		public float maxDistancePutting;
		public float maxDistanceChipIn;

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.IntToStream(ref stream, ref pos, shot);
			CONVERT_DATA.IntToStream(ref stream, ref pos, perfectShot);
			CONVERT_DATA.IntToStream(ref stream, ref pos, holeinOneCount);
			CONVERT_DATA.IntToStream(ref stream, ref pos, albatrossCount);
			CONVERT_DATA.IntToStream(ref stream, ref pos, eagleCount);
			CONVERT_DATA.IntToStream(ref stream, ref pos, birdieCount);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, maxDriveDist);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, maxDistancePutting);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, maxDistanceChipIn);
		}

		/// <summary>
		/// Parses into the existing fields and resets nothing beforehand, so one object can be
		/// refilled from a new stream, but every field must be present in it.
		/// </summary>
		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref shot);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref perfectShot);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref holeinOneCount);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref albatrossCount);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref eagleCount);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref birdieCount);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref maxDriveDist);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref maxDistancePutting);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref maxDistanceChipIn);
		}
	}
}
