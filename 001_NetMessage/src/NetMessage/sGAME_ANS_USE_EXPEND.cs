/*
 * Decodes the expend answer: ack, err, a signed slot index, then the remaining count as a ushort.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a use item expend: the slot and the count left in it.
	/// </summary>
	public class sGAME_ANS_USE_EXPEND : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public sbyte inventoryIndex;
		public ushort restCount;

		public sGAME_ANS_USE_EXPEND(AsyncSocketErrorEventHandler handler)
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
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref inventoryIndex);
				// Read after the slot index; as a ushort it spans 0 to 65535 and cannot be
				// negative.
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref restCount);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22135, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
