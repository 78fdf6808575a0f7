/*
 * Decodes a lucky box draw answer into flat fields and a nested CHANCEITEM. The CHANCEITEM is read
 * in place from the same position, between the money fields and the consumable fields. The item
 * parse must therefore consume exactly its own bytes, or every later field shifts. Exceptions are
 * reported through ErrorOccured with a literal id.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a lucky box draw: money back (refund types 1 and 2) or the item won, the consumable
	/// spent and the fever state.
	/// </summary>
	public class sGAME_ANS_CHANCESHOP : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public byte refundType;
		public byte moneyType;
		public int money;
		public CHANCEITEM chanceItem;
		public sbyte consumeUseItemInvenIndex;
		public ushort consumeUseItemRestCount;
		public int feverPoint;
		public byte feverCount;

		public sGAME_ANS_CHANCESHOP(AsyncSocketErrorEventHandler handler)
		{
			// The item is created once here. ParseByteStream fills this instance instead of
			// allocating a new one.
			chanceItem = new CHANCEITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref refundType);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref moneyType);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref money);
				// The item takes the position by reference and leaves it at its own end, where the
				// consumable index starts.
				chanceItem.ParseByteStream(ref stream, ref pos);
				// The inventory index is a signed byte, unlike the unsigned fields around it.
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref consumeUseItemInvenIndex);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref consumeUseItemRestCount);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref feverPoint);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref feverCount);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22276, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
