/*
 * Parses the answer to an event bar step reward claim: ack, err and then the step number as an
 * int, each read moving the shared position on.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to an event bar step reward, with the step.
	/// </summary>
	public class sGAME_ANS_EVENTBAR_REWARD_RECEIVE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int reqRewardStepNum;

		public sGAME_ANS_EVENTBAR_REWARD_RECEIVE(AsyncSocketErrorEventHandler handler)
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
				// The step number is read whatever err holds, so a caller checks ack or err before
				// trusting it.
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref reqRewardStepNum);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22336, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
