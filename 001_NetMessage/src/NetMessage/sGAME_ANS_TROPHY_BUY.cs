/*
 * Decodes the trophy purchase answer: ack, err, a money type byte, two int balances, then a nested
 * TROPHY_INFO read from the same pos.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a trophy purchase: the balance of the money paid and the trophy's record after it.
	/// </summary>
	public class sGAME_ANS_TROPHY_BUY : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte moneyType;
		public int money;
		public int remainPaidMoney;
		public TROPHY_INFO trophyInfo;

		public sGAME_ANS_TROPHY_BUY(AsyncSocketErrorEventHandler handler)
		{
			// Built once here; each parse refills this same object, so callers holding it see the
			// newest trophy record.
			trophyInfo = new TROPHY_INFO();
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
				// Both balances are read before the trophy, so its nested parse begins after them.
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref remainPaidMoney);
				trophyInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22370, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
