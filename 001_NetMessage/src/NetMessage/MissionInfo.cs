using System;

namespace NetMessage
{
	/// <summary>
	/// One sub mission of the daily mission event; state 2 means it is done.
	/// </summary>
	public class MissionInfo
	{
		public ushort missionId;
		public int progress;
		public byte state;

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref missionId);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref progress);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref state);
		}
	}
}
