/*
 * Decodes the answer to a fashion enchant-rank request. It reads the status pair, gpMoney and
 * spMoney, three next fees, enchantResult and then a fashion slot record, in that order and
 * through one cursor. Errors are reported as 22195.
 */
using UnityEngine;
using System;
using Interface;
namespace NetMessage
{
	public class sGAME_ANS_FASHION_ENCHANT_RANK : AsyncSocketClass , I_PARSE_STREAM
	{
		public byte ack;
		public ushort err;
		public int gpMoney;
		public int spMoney;
		public int nextGeneralFee;
		public int nextLuxuryFee;
		public int nextSafeFee;
		public byte enchantResult;
		public FASHIONSLOTINFO fashionInfo;
		public sGAME_ANS_FASHION_ENCHANT_RANK(AsyncSocketErrorEventHandler handler)
		{
			// Reused across parses; the nested parse starts wherever the cursor stands after
			// enchantResult.
			fashionInfo = new FASHIONSLOTINFO();
			OnError += handler;
		}
		
		public void ParseByteStream( ref byte[] stream )
		{
			int nStartPos = 0;
			try{
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref ack );
				CONVERT_DATA.StreamToUShort( ref stream, ref nStartPos, ref err );
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref gpMoney);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref spMoney);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref nextGeneralFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref nextLuxuryFee);
				CONVERT_DATA.StreamToInt( ref stream, ref nStartPos, ref nextSafeFee);
				CONVERT_DATA.StreamToByte( ref stream, ref nStartPos, ref enchantResult );
				fashionInfo.ParseByteStream( ref stream, ref nStartPos);
			}catch(System.Exception ex){
				// Nothing is rethrown: the caller learns of a bad stream only through the reported
				// error, and fields read before the failure stay assigned.
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(22195,ex.ToString(),ex);
				ErrorOccured(args);
				return;
			}
		}	
	};
}
