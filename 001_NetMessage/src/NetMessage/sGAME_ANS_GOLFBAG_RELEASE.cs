/*
 * Parses the golf bag release answer, only ack and err; the answer carries no item or slot back,
 * and failures reach ErrorOccured as code 22129.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a golf bag release.
	/// </summary>
	public class sGAME_ANS_GOLFBAG_RELEASE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;

		public sGAME_ANS_GOLFBAG_RELEASE(AsyncSocketErrorEventHandler handler)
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
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22129, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
