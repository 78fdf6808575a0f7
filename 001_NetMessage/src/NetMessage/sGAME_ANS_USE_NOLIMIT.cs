/*
 * Decodes the unlimited-use answer: ack, err, then the item id as a ushort.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to an unlimited-use request, with the item now selected.
	/// </summary>
	public class sGAME_ANS_USE_NOLIMIT : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public ushort itemId;

		public sGAME_ANS_USE_NOLIMIT(AsyncSocketErrorEventHandler handler)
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
				// itemId is unsigned 16-bit, so ids above 65535 cannot be carried by this answer.
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref itemId);
			}
			catch (Exception ex)
			{
				// Any exception from the reads lands here and is reported through ErrorOccured.
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22607, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
