using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to the limited products' purchase state: the monthly bundle group the player bought last.
	/// </summary>
	public class sGAME_ANS_INAPP_LIMITED_PURCHASED_TYPE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int lastMonthBuy;

		public sGAME_ANS_INAPP_LIMITED_PURCHASED_TYPE(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref lastMonthBuy);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22434, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
