/*
 * Saves the personal game record. The GAME_RECORD built in the constructor writes itself into the
 * buffer, which is then sent under id 21352. Any exception is passed to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Saves the personal record on the server.
	/// </summary>
	public class sGAME_REQ_GAME_RECORD_UPDATE : AsyncSocketClass
	{
		/// <summary>
		/// Never null after construction; fill its fields before MakeByteStream.
		/// </summary>
		public GAME_RECORD gameRecord;

		public sGAME_REQ_GAME_RECORD_UPDATE(AsyncSocketErrorEventHandler handler)
		{
			gameRecord = new GAME_RECORD();
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				// The record advances pos past its own bytes, and pos is then the body length.
				gameRecord.MakeByteStream(ref stream, ref pos);

				if (!client.Send(20000, pos, 21352, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21352, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
