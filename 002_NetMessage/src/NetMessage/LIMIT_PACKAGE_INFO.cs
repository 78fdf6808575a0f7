using System;

namespace NetMessage
{
	/// <summary>
	/// A limited package and how many of it this player may still buy.
	/// </summary>
	public class LIMIT_PACKAGE_INFO
	{
		public int shopId;
		public int myRestCount;

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref shopId);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref myRestCount);
		}
	}
}
