/*
 * Parses the course record save answer, ack then err from offset zero; any exception goes to
 * ErrorOccured as code 22369, and the fields read so far stay set.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a course record save.
	/// </summary>
	public class sGAME_ANS_GAME_RECORD_COURSE_UPDATE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;

		public sGAME_ANS_GAME_RECORD_COURSE_UPDATE(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22369, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
