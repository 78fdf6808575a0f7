/*
 * Sends request 21263 with a one-value body, giveUpGame, written by BoolToStream. Errors are
 * caught and passed to ErrorOccured with 21263.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Ends the single game, giving it up or not.
	/// </summary>
	public class sGAME_REQ_SINGLE_GAME_FINISH : AsyncSocketClass
	{
		/// <summary>
		/// Defaults to false, so a request sent without setting it reports the game as not given
		/// up.
		/// </summary>
		public bool giveUpGame;

		public sGAME_REQ_SINGLE_GAME_FINISH(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.BoolToStream(ref stream, ref pos, giveUpGame);

				if (!client.Send(20000, pos, 21263, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21263, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
