/*
 * Reads the single game end answer. The stream holds ack, err, the giveUpGame flag,
 * Tournament_Index, the level byte, exp, gMoney, coin and star, then a DRINKINFO that parses
 * itself from the same pos. drinkinfo is created once by the constructor and filled in place on
 * each parse. A failure goes to ErrorOccured with code 22279.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a single game end: whether it was given up, the tournament, and the level, money and
	/// drinks after it.
	/// </summary>
	public class sGAME_ANS_SINGLE_GAME_FINISH : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public bool giveUpGame;
		public int Tournament_Index;
		public byte level;
		public int exp;
		public int gMoney;
		public int coin;
		public int star;
		public DRINKINFO drinkinfo;

		public sGAME_ANS_SINGLE_GAME_FINISH(AsyncSocketErrorEventHandler handler)
		{
			drinkinfo = new DRINKINFO();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				// giveUpGame is read as a bool right after err, so its position fixes the offsets
				// of every later field.
				CONVERT_DATA.StreamToBool(ref stream, ref pos, ref giveUpGame);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref Tournament_Index);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref level);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref exp);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gMoney);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref coin);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref star);
				drinkinfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22279, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
