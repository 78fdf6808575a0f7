using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a golf bag purchase: the balance of the money type paid, the paid part left and the
	/// bag bought.
	/// </summary>
	public class sGAME_ANS_GOLFBAG_BUY : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte moneyType;
		public int money;
		public int remainPaidMoney;
		public GOLFBAGITEM golfbagItem;

		public sGAME_ANS_GOLFBAG_BUY(AsyncSocketErrorEventHandler handler)
		{
			golfbagItem = new GOLFBAGITEM();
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
				golfbagItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22126, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
