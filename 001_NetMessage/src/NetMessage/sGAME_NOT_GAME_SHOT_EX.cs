/*
 * Decodes another player's shot notice: a ushort player id followed by a SHOT_INFO1 block that
 * parses itself from the same index. The block is created once and refilled in place, and
 * exceptions are reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of the shot another player has made.
	/// </summary>
	public class sGAME_NOT_GAME_SHOT_EX : AsyncSocketClass
	{
		public ushort uniqueId;
		public SHOT_INFO1 shotInfo;

		public sGAME_NOT_GAME_SHOT_EX(AsyncSocketErrorEventHandler handler)
		{
			shotInfo = new SHOT_INFO1();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				// Starts right after the id, continuing from the position the id read left.
				shotInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23435, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
