/*
 * Builds a lucky box draw request. seriesId and then dropType are written as ints in that order
 * into a zeroed 10240-byte buffer, and pos is sent as the body length under code 21260.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Draws one lucky box of a series with the given drop type.
	/// </summary>
	public class sGAME_REQ_CHANCESHOP : AsyncSocketClass
	{
		public int seriesId;
		public int dropType;

		public sGAME_REQ_CHANCESHOP(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				CONVERT_DATA.IntToStream(ref stream, ref pos, seriesId);
				CONVERT_DATA.IntToStream(ref stream, ref pos, dropType);

				if (!client.Send(20000, pos, 21260, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				// The same code 21260 tags the error, so a failed send and a failed write look
				// alike to the handler.
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21260, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
