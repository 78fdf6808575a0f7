using System;

namespace NetMessage
{
	/// <summary>
	/// A limited-edition goods entry and how many of it are left.
	/// </summary>
	public class LIMITEDITEMDBINFO
	{
		public int shopId;
		public int restCount;

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref shopId);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref restCount);
		}
	}
}
