using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice that the hole starts: the first player, the start time and the reward carried over from
	/// the holes before.
	/// </summary>
	public class sGAME_NOT_GAME_HOLE_PLAY : AsyncSocketClass
	{
		public ushort uniqueId;
		public DBTIMESTAMP startTime;
		public int preholeReward;

		public sGAME_NOT_GAME_HOLE_PLAY(AsyncSocketErrorEventHandler handler)
		{
			startTime = new DBTIMESTAMP();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				startTime.ParseByteStream(ref stream, ref pos);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref preholeReward);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23433, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
