/*
 * Decodes the function item purchase answer: ack, err, a money type byte, two int balances, an int
 * shop id and a ushort count, read strictly in that order.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a function item purchase: the balances after it and the uses now held for the goods.
	/// </summary>
	public class sGAME_ANS_USE_FUNCTION_BUY : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte moneyType;
		public int money;
		public int remainPaidMoney;
		public int shopId;
		public ushort count;

		public sGAME_ANS_USE_FUNCTION_BUY(AsyncSocketErrorEventHandler handler)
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
				// shopId comes just before count; count is a ushort, unlike the int balances read
				// earlier.
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref shopId);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref count);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22136, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
