/*
 * Enchants a club cover by sending the mode byte followed by four signed-byte inventory slots, in
 * this fixed order: the cover, the recipe, the sale item and the success-up item. It is sent under
 * code 21368.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Enchants a club cover: the mode, the cover and the recipe, sale and success-up material slots.
	/// </summary>
	public class sGAME_REQ_CORVER_ENCHANT_RANK : AsyncSocketClass
	{
		public byte enchantMode;
		public sbyte enchantItemInvenIndex;
		public sbyte recipeItemInvenIndex;
		public sbyte saleItemInvenIndex;
		public sbyte successUpItemInvenIndex;

		public sGAME_REQ_CORVER_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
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
				// Every field is always written, so a slot the caller never set still takes its
				// place in the body as 0, the field default.
				CONVERT_DATA.ByteToStream(ref stream, ref pos, enchantMode);
				CONVERT_DATA.SByteToStream(ref stream, ref pos, enchantItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref stream, ref pos, recipeItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref stream, ref pos, saleItemInvenIndex);
				CONVERT_DATA.SByteToStream(ref stream, ref pos, successUpItemInvenIndex);

				if (!client.Send(20000, pos, 21368, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21368, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
