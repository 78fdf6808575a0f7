using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a golf bag sale: the slot emptied and the GP balance after the sale.
	/// </summary>
	public class sGAME_ANS_GOLFBAG_SELL : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public sbyte inventoryIndex;
		public int gMoney;

		public sGAME_ANS_GOLFBAG_SELL(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gMoney);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22127, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
