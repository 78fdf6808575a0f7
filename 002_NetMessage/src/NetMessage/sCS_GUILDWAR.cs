/*
 * Defines the guild war matching exchange with the game server. A list request with no payload
 * gets an answer listing candidates. A select request carries the chosen opponent's guild id, and
 * its answer echoes that id. Requests go out through CClient.Send with the written byte count and
 * protocol id. Answers are read from offset 0, with each helper advancing a shared pos. Failures
 * in either direction, including a false Send, are reported through ErrorOccured with a
 * message-specific code rather than thrown.
 */
using System;
using Interface;

namespace NetMessage {
	//길드전 매칭 요청.
	public  class sGAME_REQ_GUILDWAR_MATCHING_LIST : AsyncSocketClass{
	

		public sGAME_REQ_GUILDWAR_MATCHING_LIST(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_GUILDWAR_MATCHING_LIST, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.GUILDWAR_MATCH_LIST_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}
		}
	}//sGAME_REQ_GUILDWAR_MATCHING_LIST
	
	public class sGAME_ANS_GUILDWAR_MATCHING_LIST : AsyncSocketClass{
		public byte ack;
		public ushort err;
		public int memberCount;
		public char[] selectedGuildName = new char[NAME_SIZE.GUILD_NAME+1];
		public ushort selectedGuildEmblemId;
		public int matchingListCount;
		public int guildWarRank;
		/// <summary>
		/// Preallocated to MaximumMatchCount entries so the parse loop can fill existing objects in
		/// place.
		/// </summary>
		public GUILDWAR_MATCH_LIST [] guildWarMatchList = new GUILDWAR_MATCH_LIST[NetConfig.GuildWar.MaximumMatchCount];
		
		public sGAME_ANS_GUILDWAR_MATCHING_LIST(AsyncSocketErrorEventHandler handler) 
		{
			OnError += handler;
			System.Array.Clear(selectedGuildName,0,NAME_SIZE.GUILD_NAME+1);
			for(int i=0;i<NetConfig.GuildWar.MaximumMatchCount;++i)
			{
				guildWarMatchList[i]=new GUILDWAR_MATCH_LIST();
			}	
		}
		
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref memberCount); 
				// The guild name is a fixed GUILD_NAME+1 char field, so the emblem id and the
				// counts after it sit at fixed offsets.
				CONVERT_DATA.StreamToChar(ref stream, ref pos, ref selectedGuildName,NAME_SIZE.GUILD_NAME+1);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref selectedGuildEmblemId);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref matchingListCount); 
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref guildWarRank);
				// Only matchingListCount entries are read, in order; for example, a count of 3
				// fills entries 0 to 2 and leaves the rest as an earlier parse left them. A count
				// above MaximumMatchCount throws on the array index, and the catch below reports
				// it.
				for(int i=0;i<matchingListCount;++i)
				{
					guildWarMatchList[i].ParseByteStream(ref stream,ref pos);
				}	
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs((int)GameErrOffset.GUILDWAR_MATCH_LIST_ANS, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}	
	
	
	//길드전 상대 선택.
	public  class sGAME_REQ_GUILDWAR_MATCHING_SELECT : AsyncSocketClass{
		public int opponentGuildUniqueId;
		

		public sGAME_REQ_GUILDWAR_MATCHING_SELECT(AsyncSocketErrorEventHandler handler) {
			OnError += handler;

		}
		public void MakeByteStream(CClient client)
		{
			Byte[] bStream=new Byte[SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF];
			int pos=0;
			System.Array.Clear(bStream, 0, SOCKET_BUF_SIZE.DEFAULT_STREAM_BUFF );
			try 
			{
				// The payload is only the opponent id; the answer class reads the same id back
				// after ack and err.
				CONVERT_DATA.IntToStream(ref bStream, ref pos, opponentGuildUniqueId); 
				if(false==client.Send((int)eSERVER_TYPE.SERVER_GAME,(int)pos, (short)PROTOCOL.GAME_REQ_GUILDWAR_MATCHING_SELECT, bStream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch(Exception e) 
			{
				AsyncSocketErrorEventArgs arg = new AsyncSocketErrorEventArgs((int)GameErrOffset.GUILDWAR_MATCH_SELECT_REQ,e.ToString(),(Exception)e);
				ErrorOccured(arg);
			}
		}
	}//sGAME_REQ_GUILDWAR_MATCHING_SELECT
	
	public class sGAME_ANS_GUILDWAR_MATCHING_SELECT : AsyncSocketClass{
		public byte ack;
		public ushort err;
		public int opponentGuildUniqueId;
		public sGAME_ANS_GUILDWAR_MATCHING_SELECT(AsyncSocketErrorEventHandler handler) 
		{
			OnError += handler;
		}
		public void ParseByteStream(ref byte[] stream)
		{
			int pos=0;
			try {
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack); 
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref opponentGuildUniqueId); 
			} catch (System.Exception e) {
				AsyncSocketErrorEventArgs arg=new AsyncSocketErrorEventArgs(22534, e.ToString(), (Exception)e);
				ErrorOccured(arg);
			}
		}	
	}	

}
