using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of a player's shot count on the hole and the time the shot took.
	/// </summary>
	public class sGAME_NOT_GAME_SHOT_RESULT : AsyncSocketClass
	{
		public ushort uniqueId;
		public byte shotCnt;
		public uint shotTime;

		public sGAME_NOT_GAME_SHOT_RESULT(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref shotCnt);
				CONVERT_DATA.StreamToUInt(ref stream, ref pos, ref shotTime);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23437, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
