/*
 * Reads the answer to sending an emoticon: ack, err and the int emotionId, in that order. The
 * public fields are overwritten on each parse. Any reading exception is reported through
 * ErrorOccured with code 22319.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to an emoticon sent to the room.
	/// </summary>
	public class sGAME_ANS_SEND_EMOTICON : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int emotionId;

		public sGAME_ANS_SEND_EMOTICON(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref emotionId);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22319, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
