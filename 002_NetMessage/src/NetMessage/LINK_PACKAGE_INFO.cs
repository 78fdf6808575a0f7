using System;

namespace NetMessage
{
	/// <summary>
	/// State of the linked package set: the set, the last level bought, the purchases counted since
	/// the last reset and the last purchase time.
	/// </summary>
	public class LINK_PACKAGE_INFO
	{
		public int setId;
		public byte lastBuyLevel;
		public byte InitCount;
		public DBTIMESTAMP lastBuyTime;

		public LINK_PACKAGE_INFO()
		{
			lastBuyTime = new DBTIMESTAMP();
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref setId);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref lastBuyLevel);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref InitCount);
			lastBuyTime.ParseByteStream(ref stream, ref pos);
		}
	}
}
