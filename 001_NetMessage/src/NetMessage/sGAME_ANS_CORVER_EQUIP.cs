/*
 * Reads ack, err and the equipped slot from a club cover equip answer. Exceptions go to
 * ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a club cover equip, with the slot equipped.
	/// </summary>
	public class sGAME_ANS_CORVER_EQUIP : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public sbyte inventoryIndex;

		public sGAME_ANS_CORVER_EQUIP(AsyncSocketErrorEventHandler handler)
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
				// The slot is read as a signed byte, as in the club equip answer.
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref inventoryIndex);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22382, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
