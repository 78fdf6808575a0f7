/*
 * Reports that this player has finished watching the shot. The int checksum is the whole body,
 * sent under id 21038, and any exception is passed to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Reports that this player has finished watching the shot.
	/// </summary>
	public class sGAME_REQ_GAME_SHOT_RESULT : AsyncSocketClass
	{
		/// <summary>
		/// Set by the caller; it is written as-is with IntToStream.
		/// </summary>
		public int checksum;

		public sGAME_REQ_GAME_SHOT_RESULT(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.IntToStream(ref stream, ref pos, checksum);

				// pos after the int write is the body length.
				if (!client.Send(20000, pos, 21038, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21038, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
