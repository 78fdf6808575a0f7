/*
 * Reads ack and err from a daily mission reward answer. Any exception while reading is reported
 * through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a daily mission reward.
	/// </summary>
	public class sGAME_ANS_DAILY_MISSION_GET_REWARD : AsyncSocketClass
	{
		public byte ack;
		public ushort err;

		public sGAME_ANS_DAILY_MISSION_GET_REWARD(AsyncSocketErrorEventHandler handler)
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
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22397, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
