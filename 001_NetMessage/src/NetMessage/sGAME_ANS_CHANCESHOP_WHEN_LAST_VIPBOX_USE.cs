/*
 * Reads ack, err and then a DBTIMESTAMP with the VIP box's last use time. The timestamp is parsed
 * in place from the shared position. A read failure is passed to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer with the time the free VIP box was last used.
	/// </summary>
	public class sGAME_ANS_CHANCESHOP_WHEN_LAST_VIPBOX_USE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public DBTIMESTAMP whenLastVipBoxUse;

		public sGAME_ANS_CHANCESHOP_WHEN_LAST_VIPBOX_USE(AsyncSocketErrorEventHandler handler)
		{
			// Allocated up front because the parse writes into this existing object.
			whenLastVipBoxUse = new DBTIMESTAMP();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				whenLastVipBoxUse.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22433, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
