/*
 * Parses the fashion set equip answer: ack, err and the id of the set now worn, in that order.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a fashion set equip, with the set now worn.
	/// </summary>
	public class sGAME_ANS_FASHION_ALL_EQUIP : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public ushort setId;

		public sGAME_ANS_FASHION_ALL_EQUIP(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				// setId is read as a ushort; a failure at any point goes to ErrorOccured with code
				// 22110.
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref setId);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22110, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
