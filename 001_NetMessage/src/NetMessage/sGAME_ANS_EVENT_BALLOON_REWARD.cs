/*
 * Parses the balloon reward answer with the same layout as the balloon info answer, namely ack,
 * err and a receive timestamp, but reports failures under code 22415.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to the event balloon reward, with the time it was taken.
	/// </summary>
	public class sGAME_ANS_EVENT_BALLOON_REWARD : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public DBTIMESTAMP recvDate;

		public sGAME_ANS_EVENT_BALLOON_REWARD(AsyncSocketErrorEventHandler handler)
		{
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
				// The timestamp is read from wherever the ack and err reads left the position.
				recvDate.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22415, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
