using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a use item purchase: the balances after it and the use items bought.
	/// </summary>
	public class sGAME_ANS_USE_BUY : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte moneyType;
		public int money;
		public int remainPaidMoney;
		public byte count;
		public USEITEM[] useItem;

		public sGAME_ANS_USE_BUY(AsyncSocketErrorEventHandler handler)
		{
			useItem = new USEITEM[SIZE_DEFINE.MAX_PACKAGE_COUNT];
			for (int i = 0; i < SIZE_DEFINE.MAX_PACKAGE_COUNT; i++)
				useItem[i] = new USEITEM();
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
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
				// Every slot is read; count tells how many hold an item.
				for (int i = 0; i < SIZE_DEFINE.MAX_PACKAGE_COUNT; i++)
					useItem[i].ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22130, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
