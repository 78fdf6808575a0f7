/*
 * Decodes a reply made of two counted lists. First comes a member count and that many member
 * records, then a history count and that many history records. Each record parses itself from the
 * shared offset, which is passed by ref so reading resumes where the previous field ended. A
 * failed read aborts the parse and is reported through ErrorOccured, and so does a count larger
 * than the preallocated arrays.
 */
using System;
using System.Net.Sockets;
using Interface;

namespace NetMessage
{
	public class sGAME_ANS_GUILD_WAR_FIGHT_INFO_MYGUILD : AsyncSocketClass
	{
		public byte ack = 0;
		public UInt16 err = StrErrorMsg.ERR_NONE;
		public int memberCount = 0;
		public GUILDWAR_MY_MEMBER_INFO[] myGuildMemberInfo = new GUILDWAR_MY_MEMBER_INFO[50];
		public int myGuildHistoryCount = 0;
		public GUILDWAR_HISTORY[] myGuildHistory = new GUILDWAR_HISTORY[100];

		public	sGAME_ANS_GUILD_WAR_FIGHT_INFO_MYGUILD(AsyncSocketErrorEventHandler handler)
		{
			for (int i=0;i<50;i++) { myGuildMemberInfo[i] = new GUILDWAR_MY_MEMBER_INFO(); }
			for (int i=0;i<100;i++) { myGuildHistory[i] = new GUILDWAR_HISTORY(); }
			
			OnError += handler;
		}
		
		public	void	ParseByteStream(ref byte[] stream)
		{
			int offset = 0;
			try
			{
				CONVERT_DATA.StreamToByte (ref stream, ref offset, ref ack);
				CONVERT_DATA.StreamToUShort (ref stream, ref offset, ref err);
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref memberCount);
				// Only the first memberCount slots are overwritten. For example, a count of 3
				// refills slots 0–2, and slots 3–49 keep data from any earlier parse of this
				// instance.
				for (int i=0; i<memberCount; i++)
				{			
					myGuildMemberInfo[i].ParseByteStream (ref stream, ref offset);
				}
				CONVERT_DATA.StreamToInt (ref stream, ref offset, ref myGuildHistoryCount);
				for (int i=0; i<myGuildHistoryCount; i++)
				{			
					myGuildHistory[i].ParseByteStream (ref stream, ref offset);
				}
			}
			catch (Exception e)
			{
				AsyncSocketErrorEventArgs args = new AsyncSocketErrorEventArgs(PktFuncInfo.STH_ANS_GUILD_WAR_FIGHT_INFO_MYGUILD, e.ToString(), e);
				
				ErrorOccured(args);
			}
		}
	}
}
