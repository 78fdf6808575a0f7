using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a package purchase: the balance of the money type paid and the paid part left; the
	/// contents arrive as gain notices.
	/// </summary>
	public class sGAME_ANS_PACKAGE_BUY : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte moneyType;
		public int money;
		public int remainPaidMoney;

		public sGAME_ANS_PACKAGE_BUY(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref moneyType);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref money);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref remainPaidMoney);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22141, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
