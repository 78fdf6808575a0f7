/*
 * Reads an item trial check answer: ack, err, tournamentId and experienceType as ints, then the
 * checkResult byte last. Exceptions during reading are reported through ErrorOccured with code
 * 22364.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to an item trial check; checkResult 1 means the trial is available.
	/// </summary>
	public class sGAME_ANS_ITEM_EXPERIENCE_CHECK : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int tournamentId;
		public int experienceType;
		public byte checkResult;

		public sGAME_ANS_ITEM_EXPERIENCE_CHECK(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref tournamentId);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref experienceType);
				// checkResult is the final field, and the shown code compares it to nothing,
				// leaving its meaning to the caller.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref checkResult);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22364, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
