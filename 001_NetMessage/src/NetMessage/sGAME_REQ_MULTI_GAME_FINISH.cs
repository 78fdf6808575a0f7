/*
 * Sends request 21270 with an empty body, passing 20000 as Send's first argument; a failed Send or
 * any other exception reaches ErrorOccured tagged with 21270.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Ends the multi game for this player.
	/// </summary>
	public class sGAME_REQ_MULTI_GAME_FINISH : AsyncSocketClass
	{

		public sGAME_REQ_MULTI_GAME_FINISH(AsyncSocketErrorEventHandler handler)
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
				// pos is still 0 here, so no body bytes are sent.
				if (!client.Send(20000, pos, 21270, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21270, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
