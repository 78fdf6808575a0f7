using System;

namespace NetMessage
{
	/// <summary>
	/// One use item of a round: the item, its inventory slot and a count (used in the round when
	/// sent, left in the inventory when answered).
	/// </summary>
	public class EXPENDROUNDUSEITEM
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
