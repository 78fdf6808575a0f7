using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to the monthly bundle's limit check: the bundle group the player bought last.
	/// </summary>
	public class sGAME_ANS_INAPPLIMIT_INFO : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int lastMonthBuy;

		public sGAME_ANS_INAPPLIMIT_INFO(AsyncSocketErrorEventHandler handler)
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
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22367, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
