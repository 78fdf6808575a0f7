using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a club cover purchase: the balance of the money type paid, the paid part left and
	/// the cover bought.
	/// </summary>
	public class sGAME_ANS_CORVER_BUY : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte moneyType;
		public int money;
		public int remainPaidMoney;
		public CORVERITEM corverItem;

		public sGAME_ANS_CORVER_BUY(AsyncSocketErrorEventHandler handler)
		{
			corverItem = new CORVERITEM();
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
				corverItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22380, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
