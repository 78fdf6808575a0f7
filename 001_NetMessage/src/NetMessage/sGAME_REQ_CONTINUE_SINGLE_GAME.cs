using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Continues the single game with the given key.
	/// </summary>
	public class sGAME_REQ_CONTINUE_SINGLE_GAME : AsyncSocketClass
	{
		public sbyte[] singleGameKey;

		public sGAME_REQ_CONTINUE_SINGLE_GAME(AsyncSocketErrorEventHandler handler)
		{
			singleGameKey = new sbyte[SIZE_DEFINE.MAX_SINGLE_GAME_KEY_LEN];
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				// The key always takes its full fixed length.
				CONVERT_DATA.MultiSByteToStream(ref stream, ref pos, singleGameKey, SIZE_DEFINE.MAX_SINGLE_GAME_KEY_LEN);

				if (!client.Send(20000, pos, 21266, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21266, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
