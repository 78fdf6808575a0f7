/*
 * Decodes the release answer: ack, err, then the released slot as a signed byte.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a use item release, with the slot released.
	/// </summary>
	public class sGAME_ANS_USE_RELEASE : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public sbyte inventoryIndex;

		public sGAME_ANS_USE_RELEASE(AsyncSocketErrorEventHandler handler)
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
				// Same layout as the equip answer; only the error code in the catch below differs,
				// so the two parse identically.
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref inventoryIndex);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22133, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
