/*
 * Holds the player's daily, play-time, comeback and first-login bonus state as read from a byte
 * stream. The constructor creates the three timestamp objects, and then ParseByteStream fills
 * every field in a fixed order from one shared position.
 */
using System;

namespace NetMessage
{
	/// <summary>
	/// Daily, play-time, comeback and first-login bonus state, in the order PlayTimeBonusStatusData
	/// keeps it: for each bonus its time (where it has one), group and receive count.
	/// </summary>
	public class DAILY_BONUS_INFO
	{
		public DBTIMESTAMP dailyRecvTime;
		public int dailyGroupIndex;
		public byte dailyRecvCount;
		public int timeBonusGroupIndex;
		public byte timeBonusRecvCount;
		public DBTIMESTAMP comebackStartTime;
		public int comebackGroupIndex;
		public byte comebackRecvCount;
		public DBTIMESTAMP firstStartTime;
		public int firstGroupIndex;
		public byte firstRecvCount;

		/// <summary>
		/// The timestamps must exist before parsing, because ParseByteStream calls their own
		/// ParseByteStream rather than assigning new objects.
		/// </summary>
		public DAILY_BONUS_INFO()
		{
			dailyRecvTime = new DBTIMESTAMP();
			comebackStartTime = new DBTIMESTAMP();
			firstStartTime = new DBTIMESTAMP();
		}

		/// <summary>
		/// Each read starts where the previous one left pos, so these steps must follow the wire
		/// layout exactly; swapping any two would misread every later field.
		/// </summary>
		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			dailyRecvTime.ParseByteStream(ref stream, ref pos);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref dailyGroupIndex);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref dailyRecvCount);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref timeBonusGroupIndex);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref timeBonusRecvCount);
			comebackStartTime.ParseByteStream(ref stream, ref pos);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref comebackGroupIndex);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref comebackRecvCount);
			firstStartTime.ParseByteStream(ref stream, ref pos);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref firstGroupIndex);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref firstRecvCount);
		}
	}
}
