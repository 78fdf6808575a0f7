using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a multiple lucky box draw: the items won, as many as chanceCount says (a box's draws and
	/// bonus draws, MultiDropType), the consumable spent and the fever state.
	/// </summary>
	public class sGAME_ANS_CHANCESHOP_GET : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte chanceCount;
		public CHANCEITEM[] chanceDropInfo;
		public sbyte consumeUseItemInvenIndex;
		public ushort consumeUseItemRestCount;
		public int feverPoint;
		public byte feverCount;

		public sGAME_ANS_CHANCESHOP_GET(AsyncSocketErrorEventHandler handler)
		{
			chanceDropInfo = new CHANCEITEM[0];
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref chanceCount);
				chanceDropInfo = new CHANCEITEM[chanceCount];
				for (int i = 0; i < chanceCount; i++)
				{
					chanceDropInfo[i] = new CHANCEITEM();
					chanceDropInfo[i].ParseByteStream(ref stream, ref pos);
				}
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref consumeUseItemInvenIndex);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref consumeUseItemRestCount);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref feverPoint);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref feverCount);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22340, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
