/*
 * Reads the single signed-byte inventory slot that was emptied from the start of the body. A parse
 * exception is caught and reported with code 23429 rather than thrown.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice that a use item slot was emptied.
	/// </summary>
	public class sGAME_NOT_USE_REMOVE : AsyncSocketClass
	{
		public sbyte inventoryIndex;

		public sGAME_NOT_USE_REMOVE(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref inventoryIndex);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23429, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
