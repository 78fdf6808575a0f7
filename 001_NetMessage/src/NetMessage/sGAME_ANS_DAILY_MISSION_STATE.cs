/*
 * Reads the daily mission state answer in wire order: ack, err, the state byte and then the expiry
 * timestamp, all from one shared read position that starts at the first byte of the stream.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer with the daily mission event state (0 off, 1 running, 2 waiting until expireDate).
	/// </summary>
	public class sGAME_ANS_DAILY_MISSION_STATE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte missionState;
		public DBTIMESTAMP expireDate;

		public sGAME_ANS_DAILY_MISSION_STATE(AsyncSocketErrorEventHandler handler)
		{
			// expireDate must exist before parsing, because ParseByteStream fills this instance in
			// place rather than making a new one.
			expireDate = new DBTIMESTAMP();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref missionState);
				expireDate.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22393, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
