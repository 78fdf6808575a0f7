/*
 * Decodes a club cover enchant answer. It reads, in order: ack and err; GP and SP balances; three
 * next fee type bytes; three slot and count pairs for the recipe, sale and success up materials;
 * the enchant result; and finally the cover itself. All reads share one position, so the field
 * order here is the wire layout. An exception at any step stops parsing, leaves the remaining
 * fields unchanged and goes to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer to a club cover enchant: balances, the next fee types, what is left of each material, the
	/// result and the cover after it.
	/// </summary>
	public class sGAME_ANS_CORVER_ENCHANT_RANK : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int gpMoney;
		public int spMoney;
		public byte nextGeneralFeeType;
		public byte nextAdvancedFeeType;
		public byte nextLuxuryFeeType;
		public sbyte recipeItemInvenIndex;
		public ushort recipeRestCount;
		public sbyte saleItemInvenIndex;
		public ushort saleRestCount;
		public sbyte successUpItemInvenIndex;
		public ushort successUpRestCount;
		public byte enchantResult;
		public CORVERITEM corverItem;

		public sGAME_ANS_CORVER_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			// The cover is allocated once and filled in place by ParseByteStream.
			corverItem = new CORVERITEM();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref gpMoney);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref spMoney);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref nextGeneralFeeType);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref nextAdvancedFeeType);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref nextLuxuryFeeType);
				// Each material comes as a signed inventory slot followed by its remaining count.
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref recipeItemInvenIndex);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref recipeRestCount);
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref saleItemInvenIndex);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref saleRestCount);
				CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref successUpItemInvenIndex);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref successUpRestCount);
				// The result byte comes after all three material pairs and before the cover.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref enchantResult);
				// The cover is the last field read.
				corverItem.ParseByteStream(ref stream, ref pos);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22384, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
