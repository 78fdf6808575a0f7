using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a club purchase: the balances after it and the clubs bought.
	/// </summary>
	public class sGAME_ANS_CLUB_BUY : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte moneyType;
		public int money;
		public int remainPaidMoney;
		public byte count;
		public CLUBITEM[] clubItem;

		public sGAME_ANS_CLUB_BUY(AsyncSocketErrorEventHandler handler)
		{
			clubItem = new CLUBITEM[SIZE_DEFINE.MAX_PACKAGE_COUNT];
			for (int i = 0; i < SIZE_DEFINE.MAX_PACKAGE_COUNT; i++)
				clubItem[i] = new CLUBITEM();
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
				// Every slot is read; count tells how many hold a club.
				for (int i = 0; i < SIZE_DEFINE.MAX_PACKAGE_COUNT; i++)
					clubItem[i].ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22116, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
