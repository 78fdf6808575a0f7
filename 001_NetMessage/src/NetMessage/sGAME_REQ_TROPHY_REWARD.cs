/*
 * Claims one trophy's reward. It writes trophyId as the only field, sends the written length under
 * number 21336, and passes any failure to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Takes the reward of one trophy.
	/// </summary>
	public class sGAME_REQ_TROPHY_REWARD : AsyncSocketClass
	{
		public int trophyId;

		public sGAME_REQ_TROPHY_REWARD(AsyncSocketErrorEventHandler handler)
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
				// pos advances past trophyId, which gives the length handed to Send.
				CONVERT_DATA.IntToStream(ref stream, ref pos, trophyId);

				if (!client.Send(20000, pos, 21336, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21336, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
