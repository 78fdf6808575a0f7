/*
 * Decodes the answer to a golfbag enchant-rank request. Its field sequence matches the club
 * enchant-rank answer, with a GOLFBAGITEM in place of the club item: the status pair, two money
 * ints, six fees, six rates, three index-count pairs, enchantResult, the item and three fee types.
 * Everything is read from offset 0 through one cursor, so the trailing fee types depend on the
 * item reading exactly its own length. Failures are reported with 22304.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_GOLFBAG_ENCHANT_RANK : AsyncSocketClass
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
		public GOLFBAGITEM golfbagItem;
		public byte nextGeneralFeeType;
		public byte nextAdvancedFeeType;
		public byte nextLuxuryFeeType;
		public sGAME_ANS_GOLFBAG_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			// Created once and refilled by each parse; its parser picks up the cursor right after
			// enchantResult.
			golfbagItem = new GOLFBAGITEM();
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			// Shared read cursor; the call order below defines the byte layout and must stay in
			// step with the sender.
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
				// An sbyte index and a ushort rest count are read as a pair, repeated for recipe,
				// sale and successUp.
				CONVERT_DATA.StreamToSByte( ref stream, ref nStartPos, ref recipeItemInvenIndex );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref recipeRestCount );
				CONVERT_DATA.StreamToSByte( ref stream, ref nStartPos, ref saleItemInvenIndex );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref saleRestCount );
				CONVERT_DATA.StreamToSByte( ref stream, ref nStartPos, ref successUpItemInvenIndex );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref successUpRestCount );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref enchantResult );
				golfbagItem.ParseByteStream( ref stream, ref nStartPos);
				// These three bytes are read only after the nested item, so any change in the
				// item's length shifts them.
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref nextGeneralFeeType);
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref nextAdvancedFeeType);
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref nextLuxuryFeeType);
			}catch(System.Exception ex){
				// The parse stops at the first failing read with no rollback; the failure is
				// reported rather than thrown to the caller.
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22304,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
