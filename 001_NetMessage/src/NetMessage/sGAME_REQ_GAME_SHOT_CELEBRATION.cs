/*
 * Sends a shot celebration for a player. The body is the player's ushort unique id followed by a
 * score byte, in that order, sent under id 21040; failures reach ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Celebrates the shot of a player with the given score.
	/// </summary>
	public class sGAME_REQ_GAME_SHOT_CELEBRATION : AsyncSocketClass
	{
		/// <summary>
		/// Written first, 0 to 65535.
		/// </summary>
		public ushort playerUniqueId;
		/// <summary>
		/// Written second as one unsigned byte.
		/// </summary>
		public byte score;

		public sGAME_REQ_GAME_SHOT_CELEBRATION(AsyncSocketErrorEventHandler handler)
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
				// Swapping these two writes would change the body layout.
				CONVERT_DATA.UShortToStream(ref stream, ref pos, playerUniqueId);
				CONVERT_DATA.ByteToStream(ref stream, ref pos, score);

				if (!client.Send(20000, pos, 21040, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21040, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
