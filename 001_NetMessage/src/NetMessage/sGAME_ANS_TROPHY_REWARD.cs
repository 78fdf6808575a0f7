/*
 * Decodes the trophy reward answer: ack and err, then one TROPHY_INFO parsed in place on an object
 * built by the constructor.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a trophy reward, with the trophy after it.
	/// </summary>
	public class sGAME_ANS_TROPHY_REWARD : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public TROPHY_INFO trophyInfo;

		public sGAME_ANS_TROPHY_REWARD(AsyncSocketErrorEventHandler handler)
		{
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
				trophyInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				// Not rethrown: a failed parse reports through ErrorOccured and may leave
				// trophyInfo partly updated.
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22352, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
