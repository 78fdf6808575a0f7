using System;

namespace NetMessage
{
	/// <summary>
	/// Progress of one mission: the mission, the date it belongs to (yyMMddHHmm), the progress and the
	/// reward state (see eMISSION_RECV).
	/// </summary>
	public class MISSION_INFO
	{
		public short missionId;
		public int missionDate;
		public int progressVal;
		public byte recvReward;

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.ShortToStream(ref stream, ref pos, missionId);
			CONVERT_DATA.IntToStream(ref stream, ref pos, missionDate);
			CONVERT_DATA.IntToStream(ref stream, ref pos, progressVal);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, recvReward);
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToShort(ref stream, ref pos, ref missionId);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref missionDate);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref progressVal);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref recvReward);
		}
	}
}
