/*
 * Decodes a count byte followed by MAX_CLUB_COUNT CORVERITEM entries, all parsed in order from one
 * running index. The entries are allocated in the constructor and overwritten in place, and
 * decoding exceptions are reported through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Notice with the club cover inventory.
	/// </summary>
	public class sGAME_NOT_CORVER_ITEM : AsyncSocketClass
	{
		public byte count;
		public CORVERITEM[] corverItem;

		public sGAME_NOT_CORVER_ITEM(AsyncSocketErrorEventHandler handler)
		{
			// The array length and the parse loop both use MAX_CLUB_COUNT, which keeps them in
			// step.
			corverItem = new CORVERITEM[SIZE_DEFINE.MAX_CLUB_COUNT];
			for (int i = 0; i < SIZE_DEFINE.MAX_CLUB_COUNT; i++)
				corverItem[i] = new CORVERITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				// count is stored but does not bound the loop below.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref count);
				// All slots are always read regardless of count.
				for (int i = 0; i < SIZE_DEFINE.MAX_CLUB_COUNT; i++)
					corverItem[i].ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(23427, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
