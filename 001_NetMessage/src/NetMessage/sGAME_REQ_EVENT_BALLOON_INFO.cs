/*
 * Asks when the event balloon reward was last taken, with an empty body. Failures are reported
 * through ErrorOccured under id 21399.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Asks when the event balloon reward was last taken.
	/// </summary>
	public class sGAME_REQ_EVENT_BALLOON_INFO : AsyncSocketClass
	{

		public sGAME_REQ_EVENT_BALLOON_INFO(AsyncSocketErrorEventHandler handler)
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
				// pos is 0 because nothing is written, so the body is empty.
				if (!client.Send(20000, pos, 21399, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21399, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
