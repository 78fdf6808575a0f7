/*
 * Decodes a reply with a single opponent guild record, then a counted list of member records and a
 * counted list of history records, in that order. The sub-records parse themselves from the shared
 * by-ref offset, so the order here must match the sender's layout exactly or every later field
 * shifts.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_GUILD_WAR_FIGHT_INFO_OPPONENT : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public GUILDWAR_OPPONENT_INFO oppnentGuildInfo = new GUILDWAR_OPPONENT_INFO();
		public int opponentCount = 0;
		public GUILDWAR_OPPONENT_FIGHT_INFO[] opponentMemberInfo = new GUILDWAR_OPPONENT_FIGHT_INFO[50];
		public int opponentHistoryCount = 0;
		public GUILDWAR_HISTORY[] oppnentHistory = new GUILDWAR_HISTORY[100];

		public	sGAME_ANS_GUILD_WAR_FIGHT_INFO_OPPONENT(AsyncSocketErrorEventHandler handler)
		{
			for (int i=0;i<50;i++) { opponentMemberInfo[i] = new GUILDWAR_OPPONENT_FIGHT_INFO(); }
			for (int i=0;i<100;i++) { oppnentHistory[i] = new GUILDWAR_HISTORY(); }
			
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
					// The bare block only scopes this call, because the guild record has no count
					// in front of it and is read once.
					oppnentGuildInfo.ParseByteStream (ref stream, ref offset);
				}
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref opponentCount);
				for (int i=0; i<opponentCount; i++)
				{			
					opponentMemberInfo[i].ParseByteStream (ref stream, ref offset);
				}
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref opponentHistoryCount);
				// A count above 100 overruns the history array and throws. By that point the
				// member list has already been updated, and the error is then reported through
				// ErrorOccured.
				for (int i=0; i<opponentHistoryCount; i++)
				{			
					oppnentHistory[i].ParseByteStream (ref stream, ref offset);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_GUILD_WAR_FIGHT_INFO_OPPONENT, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
