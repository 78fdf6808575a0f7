/*
 * Decodes a schedule reply: ack, err, three 32-bit round and win values, then six fixed-width
 * opponent name fields. The nested ROUNDINFO holds a single name buffer. The constructor
 * preallocates all six so that the parse can write straight into them.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_PVPTOURNAMENT_SCHEDULE : AsyncSocketClass
	{
		public class ROUNDINFO
		{
			public char[] opponentName = new char[23];//Name Length add '\0'(null) letter

			public   ROUNDINFO()
			{
				Array.Clear( opponentName,0,23);
			}
		};

		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public int preTournamentRound = 0;
		public int BestTournamentRound = 0;
		public int winCount = 0;
		public ROUNDINFO[] roundInfo = new ROUNDINFO[6];

		public	sGAME_ANS_PVPTOURNAMENT_SCHEDULE(AsyncSocketErrorEventHandler handler)
		{
			for (int i=0;i<6;i++) { roundInfo[i] = new ROUNDINFO();}
			
			OnError += handler;
		}
		
		public	void	ParseByteStream(ref byte[] stream)
		{
			int offset = 0;
			try
			{
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref ack);
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref err);
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref preTournamentRound);
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref BestTournamentRound);
				CONVERT_DATA.StreamToInt(ref stream, ref offset, ref winCount);
				// Exactly six names of 23 characters each are read whatever the round values are,
				// so the name block has a fixed size at the end of the packet.
				for (int i=0; i<6; i++)
				{			
					CONVERT_DATA.StreamToChar (ref stream, ref offset, ref roundInfo[i].opponentName, 23);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_PVPTOURNAMENT_SCHEDULE, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
