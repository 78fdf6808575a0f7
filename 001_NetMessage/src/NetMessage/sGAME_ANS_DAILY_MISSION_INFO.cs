using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer with the daily missions in progress: the whole-reward mission and reward, then the
	/// sub missions, as many as missionCount says.
	/// </summary>
	public class sGAME_ANS_DAILY_MISSION_INFO : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public ushort missionId;
		public int rewardId;
		public byte missionCount;
		public MissionInfo[] missionInfos;

		public sGAME_ANS_DAILY_MISSION_INFO(AsyncSocketErrorEventHandler handler)
		{
			missionInfos = new MissionInfo[0];
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref missionId);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardId);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref missionCount);
				// Only missionCount entries follow, so the array is rebuilt to that size.
				missionInfos = new MissionInfo[missionCount];
				for (int i = 0; i < missionCount; i++)
				{
					missionInfos[i] = new MissionInfo();
					missionInfos[i].ParseByteStream(ref stream, ref pos);
				}
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22396, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
