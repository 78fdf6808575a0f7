/*
 * Parses the golf bag equip answer: ack, err and the inventory slot as a signed byte, read in that
 * order from offset zero.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a golf bag equip, with the slot equipped.
	/// </summary>
	public class sGAME_ANS_GOLFBAG_EQUIP : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public sbyte inventoryIndex;

		public sGAME_ANS_GOLFBAG_EQUIP(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				// Read as an sbyte, so the value keeps its sign; nothing here checks its range.
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref inventoryIndex);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22128, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
