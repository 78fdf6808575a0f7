/*
 * Holds one course's best marks and running totals, and writes or reads them as a flat sequence of
 * fields. MakeByteStream and ParseByteStream handle the same eleven fields in the same order, with
 * no tags or lengths between them. A field added, removed or reordered in one method must change
 * the same way in the other.
 */
using System;

namespace NetMessage
{
	/// <summary>
	/// Record of one course: best score, best long-putting time and near-pin distance, and the totals
	/// the averages are made from.
	/// </summary>
	public class COURSE_RECORD
	{
		public ushort courseIndex;
		/// <summary>
		/// Signed 16-bit, unlike the unsigned courseIndex before it, so negative values survive the
		/// round trip; both methods use the short converters for it.
		/// </summary>
		public short bestScore;
		public int bestLongPuttingTime;
		public int bestNearPinHoleDist;
		public int hole;
		public int holePar;
		public int fairway;
		public int GIR;
		public int putting;
		public int nearPin;
		/// <summary>
		/// The only float in the record, and both methods handle it last, after every integer
		/// field.
		/// </summary>
		public float nearPinDist;

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.UShortToStream(ref stream, ref pos, courseIndex);
			CONVERT_DATA.ShortToStream(ref stream, ref pos, bestScore);
			CONVERT_DATA.IntToStream(ref stream, ref pos, bestLongPuttingTime);
			CONVERT_DATA.IntToStream(ref stream, ref pos, bestNearPinHoleDist);
			CONVERT_DATA.IntToStream(ref stream, ref pos, hole);
			CONVERT_DATA.IntToStream(ref stream, ref pos, holePar);
			CONVERT_DATA.IntToStream(ref stream, ref pos, fairway);
			CONVERT_DATA.IntToStream(ref stream, ref pos, GIR);
			CONVERT_DATA.IntToStream(ref stream, ref pos, putting);
			CONVERT_DATA.IntToStream(ref stream, ref pos, nearPin);
			CONVERT_DATA.FloatToStream(ref stream, ref pos, nearPinDist);
		}

		/// <summary>
		/// Reads into this object's existing fields in the order MakeByteStream wrote them, so pos
		/// must point at the record's first field when this is called.
		/// </summary>
		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref courseIndex);
			CONVERT_DATA.StreamToShort(ref stream, ref pos, ref bestScore);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref bestLongPuttingTime);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref bestNearPinHoleDist);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref hole);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref holePar);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref fairway);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref GIR);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref putting);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref nearPin);
			CONVERT_DATA.StreamToFloat(ref stream, ref pos, ref nearPinDist);
		}
	}
}
