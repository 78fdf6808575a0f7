/*
 * Sends an empty-bodied request, code 21267, to continue a left multi game. pos never moves, so
 * Send receives length zero, and a false return is reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Continues the multi game this player left.
	/// </summary>
	public class sGAME_REQ_CONTINUE_MULTI_GAME : AsyncSocketClass
	{

		public sGAME_REQ_CONTINUE_MULTI_GAME(AsyncSocketErrorEventHandler handler)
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
				if (!client.Send(20000, pos, 21267, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21267, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
