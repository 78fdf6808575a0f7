/*
 * Reads ack and err from the answer to a continue multi game request. A read failure goes to
 * ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to continuing a multi game.
	/// </summary>
	public class sGAME_ANS_CONTINUE_MULTI_GAME : AsyncSocketClass
	{
		public byte ack;
		public ushort err;

		public sGAME_ANS_CONTINUE_MULTI_GAME(AsyncSocketErrorEventHandler handler)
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
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22283, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
