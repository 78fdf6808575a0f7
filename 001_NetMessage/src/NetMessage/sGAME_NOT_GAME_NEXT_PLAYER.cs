using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of the player whose turn it is and when the turn started.
	/// </summary>
	public class sGAME_NOT_GAME_NEXT_PLAYER : AsyncSocketClass
	{
		public ushort uniqueId;
		public DBTIMESTAMP shotStartTime;

		public sGAME_NOT_GAME_NEXT_PLAYER(AsyncSocketErrorEventHandler handler)
		{
			shotStartTime = new DBTIMESTAMP();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				shotStartTime.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23424, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
