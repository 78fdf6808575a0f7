/*
 * Holds a drink count and the time of the last recharge, and writes or reads them in the same
 * order both ways: the count first, then the timestamp, which serializes itself.
 */
using System;

namespace NetMessage
{
	/// <summary>
	/// Drink count and the time the last drink was recharged.
	/// </summary>
	public class DRINKINFO
	{
		public ushort drinkCount;
		public DBTIMESTAMP lastRecvTime;

		public DRINKINFO()
		{
			// Created here because both stream methods call into lastRecvTime and would throw on
			// null.
			lastRecvTime = new DBTIMESTAMP();
		}

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.UShortToStream(ref stream, ref pos, drinkCount);
			lastRecvTime.MakeByteStream(ref stream, ref pos);
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref drinkCount);
			lastRecvTime.ParseByteStream(ref stream, ref pos);
		}
	}
}
