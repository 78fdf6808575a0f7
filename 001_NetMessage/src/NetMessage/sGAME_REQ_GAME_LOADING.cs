/*
 * Reports how far the hole has loaded. The percent byte is the whole body, sent under id 21033;
 * failures go to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Reports how far the hole has loaded, in percent.
	/// </summary>
	public class sGAME_REQ_GAME_LOADING : AsyncSocketClass
	{
		/// <summary>
		/// A byte holds 0 to 255; nothing here limits it to 100, so the caller keeps it in range.
		/// </summary>
		public byte percent;

		public sGAME_REQ_GAME_LOADING(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.ByteToStream(ref stream, ref pos, percent);

				// pos after ByteToStream is the body length.
				if (!client.Send(20000, pos, 21033, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21033, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
