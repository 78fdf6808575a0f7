/*
 * Parses the golf bag compose restore answer: ack, err, then the restored item, whose own
 * ParseByteStream continues from the shared position.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a golf bag compose restore, with the item after it.
	/// </summary>
	public class sGAME_ANS_GOLFBAG_COMPOSE_RESTORE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public GOLFBAGITEM golfbagItem;

		public sGAME_ANS_GOLFBAG_COMPOSE_RESTORE(AsyncSocketErrorEventHandler handler)
		{
			// The item object is made up front so the parse can fill it in place; a failure inside
			// it is reported as code 22359.
			golfbagItem = new GOLFBAGITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				golfbagItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22359, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
