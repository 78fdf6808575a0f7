/*
 * Decodes the trophy list answer: ack and err, then SIZE_DEFINE.MAX_TROPHY_COUNT TROPHY_INFO
 * records, each parsed in place from one advancing pos.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer with the trophies gained; a slot with trophyId 0 is empty.
	/// </summary>
	public class sGAME_ANS_TROPHY_INFO : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public TROPHY_INFO[] trophyInfo;

		public sGAME_ANS_TROPHY_INFO(AsyncSocketErrorEventHandler handler)
		{
			// Array length and parse loop both use MAX_TROPHY_COUNT, so the stream must hold
			// exactly that many records; an empty slot still takes its full record.
			trophyInfo = new TROPHY_INFO[SIZE_DEFINE.MAX_TROPHY_COUNT];
			for (int i = 0; i < SIZE_DEFINE.MAX_TROPHY_COUNT; i++)
				trophyInfo[i] = new TROPHY_INFO();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				// All slots are always read.
				for (int i = 0; i < SIZE_DEFINE.MAX_TROPHY_COUNT; i++)
					trophyInfo[i].ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22351, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
