using System;

namespace NetMessage
{
	/// <summary>
	/// State of the team event: the current mission round, both team scores and the top ten of each
	/// team.
	/// </summary>
	public class TEAM_EVENT_TEAM_INFO
	{
		public byte missionIndex;
		public int teamA_Point;
		public int teamB_Point;
		public TEAM_EVENT_MISSION_RANK[] teamARank;
		public TEAM_EVENT_MISSION_RANK[] teamBRank;

		public TEAM_EVENT_TEAM_INFO()
		{
			teamARank = new TEAM_EVENT_MISSION_RANK[10];
			for (int i = 0; i < 10; i++)
				teamARank[i] = new TEAM_EVENT_MISSION_RANK();
			teamBRank = new TEAM_EVENT_MISSION_RANK[10];
			for (int i = 0; i < 10; i++)
				teamBRank[i] = new TEAM_EVENT_MISSION_RANK();
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref missionIndex);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref teamA_Point);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref teamB_Point);
			for (int i = 0; i < 10; i++)
				teamARank[i].ParseByteStream(ref stream, ref pos);
			for (int i = 0; i < 10; i++)
				teamBRank[i].ParseByteStream(ref stream, ref pos);
		}
	}
}
