using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a use item sale: the slot, the count left in it and the GP balance after the sale.
	/// </summary>
	public class sGAME_ANS_USE_SELL : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public sbyte inventoryIndex;
		public ushort itemCount;
		public int gMoney;

		public sGAME_ANS_USE_SELL(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref inventoryIndex);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref itemCount);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gMoney);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22131, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
