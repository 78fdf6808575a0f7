/*
 * Parses the balloon info answer: ack, err, then the last reward time, which the DBTIMESTAMP
 * object decodes from the same read position.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer with the time the event balloon reward was last taken.
	/// </summary>
	public class sGAME_ANS_EVENT_BALLOON_INFO : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public DBTIMESTAMP recvDate;

		public sGAME_ANS_EVENT_BALLOON_INFO(AsyncSocketErrorEventHandler handler)
		{
			// recvDate must exist before parsing, since ParseByteStream fills this instance rather
			// than making a new one.
			recvDate = new DBTIMESTAMP();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				recvDate.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22414, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
