using System;

namespace NetMessage
{
	/// <summary>
	/// Item attached to a mail: the attachment kind and the item (or, for combined-shop
	/// attachments, the goods) id.
	/// </summary>
	public class ATTACHITEMINFO
	{
		public byte attachType;
		public ushort itemId;

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.ByteToStream(ref stream, ref pos, attachType);
			CONVERT_DATA.UShortToStream(ref stream, ref pos, itemId);
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref attachType);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref itemId);
		}
	}
}
