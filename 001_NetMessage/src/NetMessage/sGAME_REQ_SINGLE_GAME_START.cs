/*
 * Writes Tournament_Index as an int, RoundIdx as a byte and questId as an int, in that order, and
 * sends them as request 21261; failures are caught and handed to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Starts a single game: the tournament, the one-based round and the career stage played (0 for
	/// none).
	/// </summary>
	public class sGAME_REQ_SINGLE_GAME_START : AsyncSocketClass
	{
		public int Tournament_Index;
		public byte RoundIdx;
		/// <summary>
		/// Sent after the round byte; the class summary gives 0 as "none", which is also the value
		/// sent when the field is left unset.
		/// </summary>
		public int questId;

		public sGAME_REQ_SINGLE_GAME_START(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.IntToStream(ref stream, ref pos, Tournament_Index);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, RoundIdx);
				CONVERT_DATA.IntToStream(ref stream, ref pos, questId);

				if (!client.Send(20000, pos, 21261, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21261, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
