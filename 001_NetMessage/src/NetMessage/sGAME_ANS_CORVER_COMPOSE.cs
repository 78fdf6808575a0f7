using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a club cover compose: the result, the balances of the cost type paid and the item after
	/// the compose.
	/// </summary>
	public class sGAME_ANS_CORVER_COMPOSE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte result;
		public int costType;
		public int remainMoney;
		public int remainPaidMoney;
		public CORVERITEM corverItem;

		public sGAME_ANS_CORVER_COMPOSE(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref result);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref costType);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref remainMoney);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref remainPaidMoney);
				corverItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22386, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
