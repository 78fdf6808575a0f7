/*
 * Decodes the answer to a club enchant-rank request. ParseByteStream reads a fixed sequence from
 * offset 0 through one shared cursor: the status pair, two money ints, six fee ints, six rate
 * bytes, three sbyte/ushort index-count pairs, enchantResult, a nested club item and three
 * fee-type bytes. Because the nested item advances that same cursor, the trailing fee types line
 * up only if CLUBITEM consumes exactly its own bytes. Any exception is reported with 22194.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_CLUB_ENCHANT_RANK : AsyncSocketClass , I_PARSE_STREAM
	{
		public byte ack;
		public ushort err;
		public int gpMoney;
		public int spMoney;
		public int preNextGeneralFee;
		public int preNextLuxuryFee;
		public int preNextSafeFee;
		public int nextGeneralFee;
		public int nextLuxuryFee;
		public int nextSafeFee;
		public byte preNextGeneralRate;
		public byte preNextLuxuryRate;
		public byte preNextSafeRate;
		public byte nextGeneralRate;
		public byte nextLuxuryRate;
		public byte nextSafeRate;
		public sbyte recipeItemInvenIndex;
		public ushort recipeRestCount;
		public sbyte saleItemInvenIndex;
		public ushort saleRestCount;
		public sbyte successUpItemInvenIndex;
		public ushort successUpRestCount;
		public byte enchantResult;
		public CLUBITEM clubItem;
		public byte nextGeneralFeeType;
		public byte nextAdvancedFeeType;
		public byte nextLuxuryFeeType;
		public sGAME_ANS_CLUB_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			// Allocated once and reused by every parse; its own parser continues from the cursor
			// position reached after enchantResult.
			clubItem = new CLUBITEM();
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			// Cursor shared by every read below. The order of calls is the wire layout, so adding,
			// removing or reordering a field must match the sender byte for byte.
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref gpMoney);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref spMoney);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref preNextGeneralFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref preNextLuxuryFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref preNextSafeFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref nextGeneralFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref nextLuxuryFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref nextSafeFee);
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref preNextGeneralRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref preNextLuxuryRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref preNextSafeRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref nextGeneralRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref nextLuxuryRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref nextSafeRate );
				// The next three reads are pairs of an sbyte inventory index and a ushort rest
				// count, for recipe, sale and successUp in that order.
				CONVERT_DATA.StreamToSByte( ref stream, ref nStartPos, ref recipeItemInvenIndex );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref recipeRestCount );
				CONVERT_DATA.StreamToSByte( ref stream, ref nStartPos, ref saleItemInvenIndex );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref saleRestCount );
				CONVERT_DATA.StreamToSByte( ref stream, ref nStartPos, ref successUpItemInvenIndex );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref successUpRestCount );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref enchantResult );
				clubItem.ParseByteStream( ref stream, ref nStartPos);
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref nextGeneralFeeType);
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref nextAdvancedFeeType);
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref nextLuxuryFeeType);
			}catch(System.Exception ex){
				// Parsing stops at the failing field with no rollback, so fields assigned before
				// it keep their new values; the exception is reported, not rethrown.
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22194,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
