/*
 * Claims the reward of one event bar step. reqRewardStepNum is written as the whole body and sent
 * under id 21320, and any exception goes to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Takes the reward of one event bar step.
	/// </summary>
	public class sGAME_REQ_EVENTBAR_REWARD_RECEIVE : AsyncSocketClass
	{
		/// <summary>
		/// Step number to claim; it must be set before MakeByteStream is called.
		/// </summary>
		public int reqRewardStepNum;

		public sGAME_REQ_EVENTBAR_REWARD_RECEIVE(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.IntToStream(ref stream, ref pos, reqRewardStepNum);

				// The pos advanced by IntToStream is the body length given to Send.
				if (!client.Send(20000, pos, 21320, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21320, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
