using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice of the next hole to load: the player it is sent for, the course and hole, the cup, the
	/// wind and the three starting position ids of special rules.
	/// </summary>
	public class sGAME_NOT_GAME_HOLE_LOADING_INFO : AsyncSocketClass
	{
		public ushort uniqueId;
		public byte courseIndex;
		public byte startHoleIndex;
		public byte holeArrayIndex;
		public byte envHolecupIndex;
		public short envWindPower;
		public short envWindDirection;
		public int[] positionIdSet;

		public sGAME_NOT_GAME_HOLE_LOADING_INFO(AsyncSocketErrorEventHandler handler)
		{
			positionIdSet = new int[3];
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref uniqueId);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref courseIndex);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref startHoleIndex);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref holeArrayIndex);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref envHolecupIndex);
				CONVERT_DATA.StreamToShort(ref stream, ref pos, ref envWindPower);
				CONVERT_DATA.StreamToShort(ref stream, ref pos, ref envWindDirection);
				for (int i = 0; i < 3; i++)
					CONVERT_DATA.StreamToInt(ref stream, ref pos, ref positionIdSet[i]);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23431, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
