/*
 * Claims a daily mission reward by writing the mission id as a ushort at the start of the body and
 * sending it under code 21382. A false return from Send is reported with that code.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Takes the reward of one finished daily mission.
	/// </summary>
	public class sGAME_REQ_DAILY_MISSION_GET_REWARD : AsyncSocketClass
	{
		/// <summary>
		/// As a ushort, the mission id ranges from 0 to 65535.
		/// </summary>
		public ushort missionId;

		public sGAME_REQ_DAILY_MISSION_GET_REWARD(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.UShortToStream(ref stream, ref pos, missionId);

				if (!client.Send(20000, pos, 21382, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21382, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
