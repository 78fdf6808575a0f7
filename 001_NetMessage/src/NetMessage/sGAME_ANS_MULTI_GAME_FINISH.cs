/*
 * Reads the multi game end answer: ack and err, the level byte, exp, gMoney, coin and star as
 * ints, and drink as a ushort, in that fixed order. Any reader exception is wrapped with code
 * 22286 and sent to ErrorOccured, so callers see no thrown exception.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a multi game end, with the level, money and drinks after it.
	/// </summary>
	public class sGAME_ANS_MULTI_GAME_FINISH : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte level;
		public int exp;
		public int gMoney;
		public int coin;
		public int star;
		public ushort drink;

		public sGAME_ANS_MULTI_GAME_FINISH(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref exp);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gMoney);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref coin);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref star);
				// drink is a ushort and cannot hold a negative value, while the other counters are
				// signed ints.
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref drink);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22286, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
