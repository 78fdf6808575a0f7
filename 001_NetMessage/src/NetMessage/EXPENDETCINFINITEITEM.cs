using System;

namespace NetMessage
{
	/// <summary>
	/// One etc item slot with its remaining count; a room snapshot and the etc expend notice carry
	/// 14 of them.
	/// </summary>
	public class EXPENDETCINFINITEITEM
	{
		public ushort itemId;
		public sbyte inventoryIndex;
		public ushort itemcount;

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.UShortToStream(ref stream, ref pos, itemId);
			CONVERT_DATA.SByteToStream(ref stream, ref pos, inventoryIndex);
			CONVERT_DATA.UShortToStream(ref stream, ref pos, itemcount);
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref itemId);
			CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref inventoryIndex);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref itemcount);
		}
	}
}
