/*
 * Reports readiness to play the hole with an empty body. Failures are reported through
 * ErrorOccured under id 21034.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Reports that this player is ready to play the hole.
	/// </summary>
	public class sGAME_REQ_GAME_HOLE_PLAY : AsyncSocketClass
	{

		public sGAME_REQ_GAME_HOLE_PLAY(AsyncSocketErrorEventHandler handler)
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
				// No field is written, so the body length is 0.
				if (!client.Send(20000, pos, 21034, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21034, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
