/*
 * Writes two ints, tournamentId then experienceType, into a 10240-byte buffer and sends them as
 * request 21348; a false Send or any thrown exception becomes an AsyncSocketErrorEventArgs passed
 * to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Asks whether the item trial of a tournament is available at the given step.
	/// </summary>
	public class sGAME_REQ_ITEM_EXPERIENCE_CHECK : AsyncSocketClass
	{
		public int tournamentId;
		public int experienceType;

		public sGAME_REQ_ITEM_EXPERIENCE_CHECK(AsyncSocketErrorEventHandler handler)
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
				// The write order here is the order the bytes go out in; swapping these two lines
				// swaps the fields on the wire.
				CONVERT_DATA.IntToStream(ref stream, ref pos, tournamentId);
				CONVERT_DATA.IntToStream(ref stream, ref pos, experienceType);

				if (!client.Send(20000, pos, 21348, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21348, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
