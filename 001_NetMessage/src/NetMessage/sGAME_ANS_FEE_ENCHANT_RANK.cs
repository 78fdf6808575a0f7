/*
 * Decodes the answer to a fee enchant-rank request: the status pair, six int fees, six byte rates
 * and three fee-type bytes. Unlike the club and golfbag enchant-rank answers, it carries no money
 * values, inventory pairs or nested item. Every field is therefore a fixed-size primitive, read in
 * sequence from offset 0 through one cursor. Decoding errors are reported with 22193, and fields
 * read before the failure keep their new values.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_FEE_ENCHANT_RANK : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		public int preGeneralFee;
		public int preLuxuryFee;
		public int preSafeFee;
		public int generalFee;
		public int luxuryFee;
		public int safeFee;
		public byte preGeneralRate;
		public byte preLuxuryRate;
		public byte preSafeRate;
		public byte generalRate;
		public byte luxuryRate;
		public byte safeRate;
		public byte generalFeeType;
		public byte advancedFeeType;
		public byte luxuryFeeType;
		public sGAME_ANS_FEE_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
				// The fees arrive as preGeneralFee, preLuxuryFee and preSafeFee, then generalFee,
				// luxuryFee and safeFee. The rates below follow the same pre-then-plain,
				// general-luxury-safe order.
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref preGeneralFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref preLuxuryFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref preSafeFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref generalFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref luxuryFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref safeFee);
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref preGeneralRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref preLuxuryRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref preSafeRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref generalRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref luxuryRate );
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref safeRate );
				// The fee types come last and are named general, advanced and luxury, unlike the
				// general, luxury and safe grouping of the fees and rates above.
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref generalFeeType);
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref advancedFeeType);
				CONVERT_DATA.StreamToByte(ref stream, ref nStartPos, ref luxuryFeeType);
			}catch(System.Exception ex){
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22193,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
