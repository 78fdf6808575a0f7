using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a purchase receipt of the Samsung store; the goods come with their gain notices.
	/// </summary>
	public class sGAME_ANS_INAPP_BUY_CASH_SAMSUNGAPPS : AsyncSocketClass
	{
		public byte ack;
		public ushort err;

		public sGAME_ANS_INAPP_BUY_CASH_SAMSUNGAPPS(AsyncSocketErrorEventHandler handler)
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
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22345, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
