using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a single game result: the rewards and what is left of each use item slot.
	/// </summary>
	public class sGAME_ANS_SINGLE_GAME_RESULT : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int tournamentId;
		public int exp;
		public int gp;
		public int chip;
		public EXPENDROUNDUSEITEM[] restUseItem;

		public sGAME_ANS_SINGLE_GAME_RESULT(AsyncSocketErrorEventHandler handler)
		{
			restUseItem = new EXPENDROUNDUSEITEM[12];
			for (int i = 0; i < 12; i++)
				restUseItem[i] = new EXPENDROUNDUSEITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref tournamentId);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref exp);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gp);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref chip);
				// All twelve slots are always read; itemId 0 marks an empty one.
				for (int i = 0; i < 12; i++)
					restUseItem[i].ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22278, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
