using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to the item skill level-up: the bonus rolled (1 normal, 2 great, 3 excellent), the item
	/// with its new skill points and the material given up.
	/// </summary>
	public class sGAME_ANS_ITEM_SKILL_UP : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte itemType;
		public byte bonusType;
		public EQUIPITEM equipItem;
		public byte materialItemType;
		public sbyte materialInvenIndex;

		public sGAME_ANS_ITEM_SKILL_UP(AsyncSocketErrorEventHandler handler)
		{
			equipItem = new EQUIPITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref itemType);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref bonusType);
				equipItem.ParseByteStream(ref stream, ref pos);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref materialItemType);
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref materialInvenIndex);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22435, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
