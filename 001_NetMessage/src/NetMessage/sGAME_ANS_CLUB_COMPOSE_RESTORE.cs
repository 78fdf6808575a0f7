/*
 * Reads ack and err, then the restored CLUBITEM in place from the same position. Failures go to
 * ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a club compose restore, with the item after it.
	/// </summary>
	public class sGAME_ANS_CLUB_COMPOSE_RESTORE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public CLUBITEM clubItem;

		public sGAME_ANS_CLUB_COMPOSE_RESTORE(AsyncSocketErrorEventHandler handler)
		{
			// A single instance is created here and refilled on each parse.
			clubItem = new CLUBITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				clubItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22360, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
