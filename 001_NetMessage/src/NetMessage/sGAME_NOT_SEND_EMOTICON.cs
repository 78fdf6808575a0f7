/*
 * Decodes which player showed which emoticon: a ushort player id, then an int emoticon id, read
 * back to back from offset zero.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of an emoticon shown by a player.
	/// </summary>
	public class sGAME_NOT_SEND_EMOTICON : AsyncSocketClass
	{
		public ushort uniqueId;
		public int emotionId;

		public sGAME_NOT_SEND_EMOTICON(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				// pos moves past the id, so the emoticon id is read from where this one ends;
				// swapping the two reads misreads both.
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref emotionId);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23414, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
