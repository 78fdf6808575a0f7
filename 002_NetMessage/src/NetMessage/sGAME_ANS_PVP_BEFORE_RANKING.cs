/*
 * Decodes a ranking reply: ack, err, the receiver's own rank record, a 32-bit count, then rank
 * entries. Each entry parses itself from the shared by-ref offset, and all 50 entries are
 * preallocated in the constructor.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_PVP_BEFORE_RANKING : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public PVP_RANK myPvpRankData = new PVP_RANK();
		public int rankCount = 0;
		public PVP_RANK_INFO[] pvpRankInfo = new PVP_RANK_INFO[50];

		public	sGAME_ANS_PVP_BEFORE_RANKING(AsyncSocketErrorEventHandler handler)
		{
			for (int i=0;i<50;i++) { pvpRankInfo[i] = new PVP_RANK_INFO(); }
			
			OnError += handler;
		}
		
		public	void	ParseByteStream(ref byte[] stream)
		{
			int offset = 0;
			try
			{
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref ack);
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref err);
				{			
					myPvpRankData.ParseByteStream (ref stream, ref offset);
				}
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref rankCount);
				// The loop runs to 50 rather than to rankCount, so the stream must hold a fixed
				// block of 50 entries after the count.
				for (int i=0;i<50;i++)
				{			
					pvpRankInfo[i].ParseByteStream (ref stream, ref offset);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_PVP_BEFORE_RANKING, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
