/*
 * Decodes where another player's ball ended: a ushort player id, the isFirstOnGreen byte, then a
 * SHOT_INFO_EX block parsed from the same running index. The block is allocated once in the
 * constructor and refilled on each parse, and any decoding exception is passed to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of where another player's ball stopped and its flight path.
	/// </summary>
	public class sGAME_NOT_GAME_SHOT_EX2 : AsyncSocketClass
	{
		public ushort uniqueId;
		public byte isFirstOnGreen;
		public SHOT_INFO_EX shotInfo;

		public sGAME_NOT_GAME_SHOT_EX2(AsyncSocketErrorEventHandler handler)
		{
			shotInfo = new SHOT_INFO_EX();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				// Sits between the id and the shot block, so removing this read would shift the
				// block's start and misread every later field.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref isFirstOnGreen);
				shotInfo.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23436, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
