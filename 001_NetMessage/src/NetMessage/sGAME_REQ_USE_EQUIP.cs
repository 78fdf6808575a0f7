/*
 * Equips the use item at inventoryIndex. It writes that single signed byte, sends the written
 * length under number 21125, and reports any failure through ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Equips the use item in the given inventory slot.
	/// </summary>
	public class sGAME_REQ_USE_EQUIP : AsyncSocketClass
	{
		/// <summary>
		/// This field is signed, so a value below 0 is sent as it is; nothing here checks the
		/// range.
		/// </summary>
		public sbyte inventoryIndex;

		public sGAME_REQ_USE_EQUIP(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				CONVERT_DATA.SByteToStream(ref stream, ref pos, inventoryIndex);

				if (!client.Send(20000, pos, 21125, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21125, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
